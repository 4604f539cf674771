# Camera stand-in for DalteLio's LAN tests: one fake LAN camera (mDNS responder + OSC-style HTTP API).
# Run: python3 stubs/camera/camera.py --name "Room A" --address 127.0.0.2 [--port 80] [--firmware 1.0.0]
import argparse
import json
import socket
import struct
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SERVICE = "_quatador._tcp.local."
MDNS_GROUP = "224.0.0.251"
MDNS_PORT = 5353
TYPE_A, TYPE_PTR, TYPE_TXT, TYPE_SRV = 1, 12, 16, 33


def log(text):
    print(text, flush=True)


def encode_name(name):
    out = b""
    for label in name.rstrip(".").split("."):
        data = label.encode("utf-8")
        out += bytes([len(data)]) + data
    return out + b"\x00"


def read_name(msg, pos):
    # returns (name, position after the name), following compression pointers
    labels = []
    end = None
    while True:
        length = msg[pos]
        if length == 0:
            pos += 1
            break
        if length & 0xC0 == 0xC0:
            if end is None:
                end = pos + 2
            pos = ((length & 0x3F) << 8) | msg[pos + 1]
            continue
        labels.append(msg[pos + 1:pos + 1 + length].decode("utf-8", "replace"))
        pos += length + 1
    return ".".join(labels) + ".", end if end is not None else pos


def record(name, rtype, rdata, ttl=120, flush=False):
    rclass = 0x8001 if flush else 1
    return encode_name(name) + struct.pack("!HHIH", rtype, rclass, ttl, len(rdata)) + rdata


class Camera:
    def __init__(self, args):
        self.name = args.name
        self.address = args.address
        self.port = args.port
        self.firmware = args.firmware
        self.instance = self.name + "." + SERVICE
        self.target = self.name.replace(" ", "") + ".local."
        self.options = {"exposureCompensation": 0.0, "_powerLineFrequency": 0}
        self.lock = threading.Lock()

    def answer(self, query_id, questions, legacy):
        # PTR in the answer section, SRV/TXT/A as additional records
        answers = [record(SERVICE, TYPE_PTR, encode_name(self.instance))]
        srv = struct.pack("!HHH", 0, 0, self.port) + encode_name(self.target)
        additional = [
            record(self.instance, TYPE_SRV, srv, flush=not legacy),
            record(self.instance, TYPE_TXT, b"\x00", flush=not legacy),
            record(self.target, TYPE_A, socket.inet_aton(self.address), flush=not legacy),
        ]
        qd = b"".join(questions) if legacy else b""
        header = struct.pack("!HHHHHH", query_id if legacy else 0, 0x8400,
                             len(questions) if legacy else 0, len(answers), 0, len(additional))
        return header + qd + b"".join(answers) + b"".join(additional)

    def mdns_loop(self):
        sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM, socket.IPPROTO_UDP)
        sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEPORT, 1)
        sock.bind(("", MDNS_PORT))
        mreq = socket.inet_aton(MDNS_GROUP) + socket.inet_aton("0.0.0.0")
        sock.setsockopt(socket.IPPROTO_IP, socket.IP_ADD_MEMBERSHIP, mreq)
        sock.setsockopt(socket.IPPROTO_IP, socket.IP_MULTICAST_LOOP, 1)
        sock.setsockopt(socket.IPPROTO_IP, socket.IP_MULTICAST_TTL, 255)
        while True:
            msg, sender = sock.recvfrom(9000)
            try:
                self.handle_query(sock, msg, sender)
            except (IndexError, struct.error, UnicodeError):
                pass  # malformed packet

    def handle_query(self, sock, msg, sender):
        query_id, flags, qdcount = struct.unpack("!HHH", msg[:6])
        if flags & 0x8000:
            return  # a response, not a query
        pos = 12
        asked = False
        questions = []
        for _ in range(qdcount):
            name, pos = read_name(msg, pos)
            qtype, qclass = struct.unpack("!HH", msg[pos:pos + 4])
            pos += 4
            questions.append(encode_name(name) + struct.pack("!HH", qtype, qclass & 0x7FFF))
            if name.lower() == SERVICE and qtype in (TYPE_PTR, 255):
                asked = True
        if not asked:
            return
        legacy = sender[1] != MDNS_PORT
        reply = self.answer(query_id, questions, legacy)
        if legacy:
            sock.sendto(reply, sender)
            log("mdns: answered %s:%d (unicast)" % sender)
        else:
            sock.sendto(reply, (MDNS_GROUP, MDNS_PORT))
            log("mdns: answered %s:%d (multicast)" % sender)


def make_handler(camera):
    class Handler(BaseHTTPRequestHandler):
        def send_json(self, code, obj):
            body = json.dumps(obj).encode("utf-8")
            self.send_response(code)
            self.send_header("Content-Type", "application/json;charset=utf-8")
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)

        def do_GET(self):
            if self.path == "/osc/info":
                self.send_json(200, {"manufacturer": "stand-in", "model": camera.name,
                                     "firmwareVersion": camera.firmware})
            else:
                self.send_json(404, {"error": "not found"})

        def do_POST(self):
            length = int(self.headers.get("Content-Length") or 0)
            try:
                body = json.loads(self.rfile.read(length) or b"{}")
            except ValueError:
                body = {}
            name = body.get("name")
            params = body.get("parameters") or {}
            if self.path != "/osc/commands/execute":
                self.send_json(404, {"error": "not found"})
            elif name == "camera.setOptions":
                with camera.lock:
                    camera.options.update(params.get("options") or {})
                self.send_json(200, {"name": name, "state": "done"})
            elif name == "camera.getOptions":
                with camera.lock:
                    values = {n: camera.options.get(n) for n in params.get("optionNames") or []}
                self.send_json(200, {"name": name, "state": "done", "results": {"options": values}})
            else:
                self.send_json(400, {"name": name, "state": "error"})

        def log_message(self, fmt, *args):
            log("http: %s %s" % (self.address_string(), fmt % args))

    return Handler


def main():
    parser = argparse.ArgumentParser(description="Camera stand-in for DalteLio's LAN tests")
    parser.add_argument("--name", required=True)
    parser.add_argument("--address", required=True)
    parser.add_argument("--port", type=int, default=80)
    parser.add_argument("--firmware", default="1.0.0")
    camera = Camera(parser.parse_args())
    threading.Thread(target=camera.mdns_loop, daemon=True).start()
    server = ThreadingHTTPServer((camera.address, camera.port), make_handler(camera))
    log("camera %r on http://%s:%d" % (camera.name, camera.address, camera.port))
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
