/*
 * Samples total processor time once a second on a Windows Forms timer and keeps two rolling
 * windows of the last 60 and 180 samples. When the one-minute average reaches 40 it asks
 * DalteLio.static_inst to degrade QoS; otherwise, when the three-minute average is under 30, it
 * asks for an upgrade. After either request both windows are emptied, so another full window has
 * to build up before the next decision. If the counter or timer cannot be set up, the timer is
 * stopped and ticks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace DalteLio
{
    class CPUMonitor
    {
        /// <summary>
        /// Set true only after the counter, the timer and its Tick handler are all in place; the
        /// tick handler does nothing while it is false.
        /// </summary>
        private bool cpu_counter_init = false;
        System.Diagnostics.PerformanceCounter cpu_counter;
        System.Windows.Forms.Timer cpu_monitor_timer;
        /// <summary>
        /// Holds at most 59 samples between ticks: on the tick that brings it to 60 the average is
        /// taken and the oldest sample is dropped.
        /// </summary>
        private Queue<float> cpu_usage_queue_one_min = new Queue<float>();
        /// <summary>
        /// Same scheme as the one-minute queue with a window of 180 samples, one per one-second
        /// tick.
        /// </summary>
        private Queue<float> cpu_usage_queue_three_min = new Queue<float>();
        private float last_cpu_usage_average = 0.0f;

        public CPUMonitor()
        {
            try
            {
                cpu_counter = new System.Diagnostics.PerformanceCounter("Processor", "% Processor Time", "_Total");
                cpu_monitor_timer = new System.Windows.Forms.Timer();
                cpu_monitor_timer.Interval = 1000; // every sec
                cpu_monitor_timer.Tick += on_cpu_monitor_timer_ticks;
                cpu_monitor_timer.Start();
                cpu_counter_init = true;
            }
            catch(Exception e)
            {
                if(cpu_monitor_timer!=null && cpu_monitor_timer.Enabled)
                {
                    cpu_monitor_timer.Stop();
                }
                cpu_counter_init = false;
                DalteLio.static_inst.DebugPrint(e.Message);
            }
        }
        
        ~CPUMonitor()
        {
            if (cpu_monitor_timer != null && cpu_monitor_timer.Enabled)
            {
                cpu_monitor_timer.Stop();
            }
        }

        private void on_cpu_monitor_timer_ticks(object sender, EventArgs e)
        {
            if (cpu_counter_init == true)
            {
                // The first NextValue on a rate counter such as "% Processor Time" returns 0, so
                // the first sample after construction counts as 0% in both windows.
                float cpu_usage = cpu_counter.NextValue();
                cpu_usage_queue_one_min.Enqueue(cpu_usage);
                cpu_usage_queue_three_min.Enqueue(cpu_usage);

                // -1 means the window is not full yet; the degrade test (>= 40) can never pass on
                // it, and the upgrade test excludes it explicitly.
                float cpu_usage_average_one_min = -1.0f;
                float cpu_usage_average_three_min = -1.0f;

                if (cpu_usage_queue_one_min.Count >= 60)
                {
                    cpu_usage_average_one_min = cpu_usage_queue_one_min.Average();
                    cpu_usage_queue_one_min.Dequeue();
                }

                if(cpu_usage_queue_three_min.Count >= 180)
                {
                    cpu_usage_average_three_min = cpu_usage_queue_three_min.Average();
                    cpu_usage_queue_three_min.Dequeue();
                }

                // Degrade is checked first and wins when both windows are full; e.g. 60 samples
                // averaging 45 trigger a degrade even if the 180-sample average is below 30.
                if (cpu_usage_average_one_min >= 40)
                {
                    if (DalteLio.static_inst.OnQoSDegrade() == true)
                    {
                        DalteLio.static_inst.DebugPrint("CPU usage over 40% in last 1 mins. Do degrade.");
                    }
                    // Emptying both queues restarts the timing, so the next degrade needs 60 more
                    // ticks and the next upgrade needs 180 more ticks.
                    cpu_usage_queue_one_min.Clear();
                    cpu_usage_queue_three_min.Clear();
                }
                else if (((cpu_usage_average_three_min < 30.0f) && (cpu_usage_average_three_min != -1.0f)))
                {
                    if (DalteLio.static_inst.OnQoSUpgrade() == true)
                    {
                        DalteLio.static_inst.DebugPrint("CPU usage under 30% in last 3 mins. Do upgrade.");
                    }
                    cpu_usage_queue_one_min.Clear();
                    cpu_usage_queue_three_min.Clear();
                }
            }
        }
    }
}
