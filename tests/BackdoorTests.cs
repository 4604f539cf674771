using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace DalteLio.Tests
{
    public class BackdoorTests
    {
        static string Label(Form form, string name)
        {
            return Ui.Run(() => Priv.Get<Label>(form, name).Text);
        }

        [Fact]
        public void TestOptionsShowsTheLiveValuesTheCoreReports()
        {
            using (App app = new App())
            {
                app.WaitConnected();
                app.Click("testOptionsToolStripMenuItem_Click");
                Form backdoor = app.Control<Form>("m_form_backdoor");
                Assert.True(Ui.Run(() => backdoor.Visible));
                Ui.WaitFor(() => Label(backdoor, "labelResolution") == "3840 x 1080", "the output resolution");
                Assert.Matches(@"^\d+ ms$", Label(backdoor, "labelLatency"));
                Assert.Matches(@"^\d+[.,]\d$", Label(backdoor, "labelInFPS"));
                Assert.Matches(@"^\d+[.,]\d$", Label(backdoor, "labelOutFPS"));
            }
        }

        [Fact]
        public void TuningValuesFromTheConfigReachTheCore()
        {
            using (App app = new App("attached=0", c =>
            {
                c["detect_interval"] = 800;
                c["detect_conf_threshold"] = 0.75;
                c["stable_roi_min"] = 11;
                c["stable_roi_max"] = 77;
                c["face_enlarge_ratio"] = 1.8;
                c["speaker_lasting_ms"] = 2500;
            }))
            {
                Ui.WaitFor(() => app.Visible("buttonRetry"), "the USB search to end");
                Assert.Equal(800, app.Core.GetValue("SetDetectParams"));
                Assert.Equal(0.75f, ((float[])app.Core.GetValue("SetDetectThresholds"))[0]);
                Assert.Equal(new[] { 11, 77 }, app.Core.GetValue("SetStableROIMinMax"));
                Assert.Equal(1.8f, app.Core.GetValue("SetFaceEnlargeRatio"));
                Assert.Equal(2500, app.Core.GetValue("SetSpeakerLastingTime"));
            }
        }

        // Fills the monitor's windows as a run of equal samples would (the one-minute window holds
        // the newest 59 of them), runs one tick, which adds a real sample, and returns the QoS level
        // and both window sizes after it. Samples taken within milliseconds of each other come out
        // of range under Mono (down to -140 %), so ticks are a second apart as the timer's are.
        static int[] Tick(App app, object monitor, int count, float usage)
        {
            System.Threading.Thread.Sleep(1000);
            return Ui.Run(() =>
            {
                Queue<float> one_min = Priv.Get<Queue<float>>(monitor, "cpu_usage_queue_one_min");
                Queue<float> three_min = Priv.Get<Queue<float>>(monitor, "cpu_usage_queue_three_min");
                one_min.Clear();
                three_min.Clear();
                for (int i = 0; i < count; i++)
                {
                    if (i < 59)
                    {
                        one_min.Enqueue(usage);
                    }
                    three_min.Enqueue(usage);
                }
                Priv.Call(monitor, "on_cpu_monitor_timer_ticks", null, EventArgs.Empty);
                return new[] { Priv.Get<int>(app.Form.GetType(), "m_qos_level"), one_min.Count, three_min.Count };
            });
        }

        [Fact]
        public void CpuMonitorDegradesAfterAMinuteAtFortyPercentAndUpgradesAfterThreeMinutesUnderThirty()
        {
            using (App app = new App("attached=0", c => { }))
            {
                Ui.WaitFor(() => app.Control<object>("m_monitor_cpu") != null && app.Visible("buttonRetry"), "the CPU monitor");
                object monitor = app.Control<object>("m_monitor_cpu");
                Assert.True(Priv.Get<bool>(monitor, "cpu_counter_init"), "PerformanceCounter works here");
                Ui.Run(() => Priv.Get<Timer>(monitor, "cpu_monitor_timer").Stop());
                // The tick's own sample (0..100) weighs 1/60 or 1/180, so the filled values keep
                // a margin from the thresholds.
                Assert.Equal(new[] { 3, 59, 59 }, Tick(app, monitor, 58, 100f));
                Assert.Equal(new[] { 3, 59, 60 }, Tick(app, monitor, 59, 38.3f));
                Assert.Equal(new[] { 2, 0, 0 }, Tick(app, monitor, 59, 41.7f));
                Assert.Equal(2, app.Core.GetValue("SetQoSLevel"));
                Assert.Equal(new[] { 2, 59, 179 }, Tick(app, monitor, 178, 0f));
                Assert.Equal(new[] { 2, 59, 179 }, Tick(app, monitor, 179, 30.2f));
                Assert.Equal(new[] { 3, 0, 0 }, Tick(app, monitor, 179, 29.4f));
                Assert.Equal(3, app.Core.GetValue("SetQoSLevel"));
                // At the top the decision changes nothing but still clears both windows.
                Assert.Equal(new[] { 3, 0, 0 }, Tick(app, monitor, 179, 0f));
            }
        }
    }
}
