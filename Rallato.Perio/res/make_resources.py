#!/usr/bin/env python3
"""Writes the perio resources the code loads: blank placeholder images (one PNG and one icon,
referenced from every .resx entry by ResXFileRef) but the exam comparison's change arrows (drawn), the .resx files under the names the code asks
for, and TEETHBIN.DAT (26 tooth outlines in the layout PerioTeethWmfSet reads).
Run from the repository root: python3 Rallato.Perio/res/make_resources.py"""
import os, re, struct, zlib

ROOT = os.getcwd()
P007 = os.path.join(ROOT, "Rallato.Perio")
P008 = os.path.join(ROOT, "Rallato.PerioResources")

def png(w, h, pixel=lambda x, y: b"\x00\x00\x00\x00"):
    raw = b"".join(b"\x00" + b"".join(pixel(x, y) for x in range(w)) for y in range(h))
    def chunk(t, d):
        return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d) & 0xffffffff)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))

def arrow(up, rgb):
    """A 16x16 triangle pointing up or down in the colour rgb."""
    def pixel(x, y):
        row = (15 - y) if not up else y
        return bytes(rgb) + b"\xff" if 2 <= y <= 13 and abs(x - 7.5) <= (row - 1) / 2 else b"\x00\x00\x00\x00"
    return png(16, 16, pixel)

def ico(size=16):
    xor = b"\x00\x00\x00\x00" * size * size
    andmask = b"\x00" * (((size + 31) // 32) * 4 * size)
    dib = struct.pack("<IiiHHIIiiII", 40, size, size * 2, 1, 32, 0, len(xor) + len(andmask), 0, 0, 0, 0) + xor + andmask
    return struct.pack("<HHH", 0, 1, 1) + struct.pack("<BBBBHHII", size, size, 0, 0, 1, 32, len(dib), 22) + dib

HEAD = """<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>
  <resheader name="version"><value>2.0</value></resheader>
  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
"""
BMP = "System.Drawing.Bitmap, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
ICON = "System.Drawing.Icon, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"

def resx(path, keys, image_file, icon_file, files={}):
    out = [HEAD]
    for k in keys:
        is_icon = k.endswith(".Icon")
        f = os.path.relpath(files.get(k, icon_file if is_icon else image_file), os.path.dirname(path))
        out.append('  <data name="%s" type="System.Resources.ResXFileRef, System.Windows.Forms">\n    <value>%s;%s</value>\n  </data>\n'
                   % (k, f, ICON if is_icon else BMP))
    out.append("</root>\n")
    open(path, "w").write("".join(out))

def form_keys(cs):
    text = open(cs, encoding="utf-8-sig").read()
    return sorted(set(re.findall(r'resources\.GetObject\("([^"]+)"\)', text)))

def teethbin():
    header = bytearray(20 + 26 * 10)
    body = bytearray()
    for tooth in range(26):
        ptr = len(header) + len(body)
        struct.pack_into("<h", header, 20 + tooth * 10, ptr)
        outline = [(8, 0), (40, 0), (48, 40), (36, 142), (12, 142), (0, 40), (8, 0)]
        body += struct.pack("<BBh", 1, 2, len(outline))
        for x, y in outline:
            body += struct.pack("<ii", x, y)
    return bytes(header + body)

def main():
    blank007, icon007 = os.path.join(P007, "res", "blank.png"), os.path.join(P007, "res", "blank.ico")
    blank008 = os.path.join(P008, "res", "blank.png")
    for p, data in ((blank007, png(16, 16)), (icon007, ico()), (blank008, png(32, 96))):
        open(p, "wb").write(data)
    open(os.path.join(P008, "res", "TEETHBIN.DAT"), "wb").write(teethbin())

    # 008: Rallato.PerioResources.Res.CommonResources, res.implants and the tooth sets.
    common = ["bleeding", "bleedingPrevious", "suppuration", "suppurationPrevious", "Bleed_Sup",
              "F1", "F2", "F3", "F4", "mobility1", "mobility2", "mobility3", "mobility4", "black", "white",
              "thNavNotSel", "appearance5.Image", "progressionGradesChart", "periodontitisStagesChart",
              "RALLATO_info_icon_12", "RALLATO_info_icon_24",
              "crown_anterior", "crown_posterior", "impact_d", "impact_d2", "impact_m", "impact_m2",
              "implant_anterior", "implant_posterior", "implant_wo_crown", "missing",
              "pontic_anterior", "pontic_posterior", "unerupted"]
    arrows = {}
    for c, strong, light in (("green", (0, 150, 0), (140, 220, 140)), ("red", (210, 0, 0), (250, 150, 150))):
        for d in ("dwn", "up"):
            for name, rgb in (("%s_%s" % (c, d), strong), ("%s_%s_light" % (c, d), light)):
                arrows[name] = os.path.join(P008, "res", name + ".png")
                open(arrows[name], "wb").write(arrow(d == "up", rgb))
                common.append(name)
    common += ["thNav%03d" % i for i in range(1, 13)]
    for b in ["BTN%02d" % i for i in range(10)] + ["BTNdown", "BTNleft", "BTNright", "BTNup", "BTNoneDash",
                                                   "BTNplus", "DelBtn", "nextTooth", "previousTooth"]:
        common += [b, b + "_DWN", b + "_RO"]
    res008 = os.path.join(P008, "res")
    resx(os.path.join(res008, "CommonResources.resx"), common, blank008, icon007, arrows)
    resx(os.path.join(res008, "implants.resx"), ["Image%d" % i for i in range(4)], blank008, icon007)
    for s in ["SetNew3Da", "SetNew3Db", "SetNew3Dc", "SetNew3Dd", "SetNew3De", "PaintTypesCrown", "PaintTypesHatched",
              "PaintTypesOutlined", "PaintTypesCrown75", "PaintTypesHatched75", "PaintTypesOutlined75"]:
        resx(os.path.join(res008, s + ".resx"), ["Image%d" % i for i in range(64)], blank008, icon007)

    # 007: toggle images and the form resources read through ComponentResourceManager.
    toggle = ["Image%d" % i for i in range(19)] + ["copy32", "RALLATO_Settings_32"]
    resx(os.path.join(P007, "res", "ToggleImagesLarge.resx"), toggle, blank007, icon007)
    resx(os.path.join(P007, "res", "ToggleImagesSmall.resx"), toggle + ["copytoclip"], blank007, icon007)
    for form in ["Main/MainView", "DataEntryPane/DataPaneView", "DataEntryPane/NumericPad", "ChooseExam/ChooseExamView",
                 "ExamComparison/ExamComparisonView", "GraphicalPerio/GraphicalChartView", "ToothNavigationSetupView"]:
        cs = os.path.join(P007, "src", form + ".cs")
        keys = form_keys(cs)
        if form == "Main/MainView":
            keys = sorted(set(keys) | {"appearance7.Image"})
        resx(os.path.join(P007, "src", form + ".resx"), keys, blank007, icon007)

main()
