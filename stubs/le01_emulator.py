#!/usr/bin/env python3
"""Stand-in for the LE-01 LCD clock (a device; not rebuilt here).

Plays the clock's side of the wire format on a pseudo-terminal whose slave end is linked to the
path given (default /dev/ttyACM0). It keeps the slave end open itself, so the program can
disconnect and connect again. It keeps display mode, contrast, backlight and SFR values from the
frames it takes, answers GET_LE01_STATUS and INIT_SERIAL from them, and prints one flushed line
per frame. With --mute it reads frames but answers nothing (a wrong device on the port).

usage: le01_emulator.py [--mute] [PATH]
"""
import os
import pty
import signal
import sys
import tty

# command byte -> (name, number of argument bytes)
COMMANDS = {
    0x01: ("SET_NOW_TIME", 7),
    0x02: ("SET_DISP_MODE", 1),
    0x03: ("SET_CON_BKLT", 2),
    0x04: ("GET_LE01_STATUS", 0),
    0x05: ("SET_SFR", 2),
    0x06: ("INIT_SERIAL", 0),
}
INIT_ACK = 0x55


def read_byte(fd):
    return os.read(fd, 1)[0]


def serve(master, mute):
    state = {"mode": 0, "contrast": 0x40, "backlight": 0x80}
    sfr = {}
    while True:
        cmd = read_byte(master)
        if cmd not in COMMANDS:
            print("NOP" if cmd == 0 else "UNKNOWN 0x%02x" % cmd, flush=True)
            continue
        name, count = COMMANDS[cmd]
        args = [read_byte(master) for _ in range(count)]
        answer = []
        line = " ".join([name] + [str(a) for a in args])
        if name == "SET_DISP_MODE":
            state["mode"] = args[0]
        elif name == "SET_CON_BKLT":
            state["contrast"], state["backlight"] = args
        elif name == "SET_SFR":
            sfr[args[0]] = args[1]
            line = "SET_SFR 0x%02x %d" % tuple(args)
        elif name == "GET_LE01_STATUS":
            answer = [state["mode"], state["contrast"], state["backlight"]]
        elif name == "INIT_SERIAL":
            answer = [INIT_ACK]
        if answer:
            line += " -> " + " ".join(str(a) for a in answer)
        if mute:
            answer = []
        print(line, flush=True)
        if answer:
            os.write(master, bytes(answer))


def main():
    args = sys.argv[1:]
    mute = "--mute" in args
    paths = [a for a in args if a != "--mute"]
    link = paths[0] if paths else "/dev/ttyACM0"

    master, slave = pty.openpty()
    tty.setraw(slave)  # no echo, no line editing, bytes as they are
    if os.path.islink(link):
        os.unlink(link)
    os.symlink(os.ttyname(slave), link)

    def stop(signum, frame):
        sys.exit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print("LE-01 stand-in on %s (%s)%s" % (link, os.ttyname(slave), " --mute" if mute else ""),
          flush=True)
    try:
        serve(master, mute)
    finally:
        if os.path.islink(link):
            os.unlink(link)


if __name__ == "__main__":
    main()
