#!/usr/bin/env python3
"""Writes the program's skin file, a light blue-grey theme.

    python3 make_skin.py [OUT] [PASSWORD]

OUT defaults to Default.ssk beside this script. With a PASSWORD the entry is encrypted with the
zip password cipher. The file is a zip archive whose first two bytes are "SK", holding the deflated
entry SKINDATA.SK2: a 24-byte header (12 bytes "SKINDATA.SK2", uint length, int 0, uint offset of
the first record), then a chain of 77-byte records (64-byte name, kind byte: 0 bitmap, 1 colour,
2 flag; int data offset, int data length, int next offset), each followed by its data; a record
whose next offset is 0 ends the chain.

Bitmaps are 24-bit BMPs. Tiles lie side by side, equal in width, counted from 1:
  SKIN2_CHECKBOX, SKIN2_CHECKBOXLIST  6 tiles 13x13: checked, indeterminate, unchecked, then the
                                      same three disabled
  SKIN2_RADIOBUTTON                   4 tiles 13x13: checked, unchecked, checked disabled,
                                      unchecked disabled
  SKIN2_BUTTON                        3 tiles 17x21, each a nine-grid: normal (and disabled),
                                      hover, pressed
  SKIN2_SCROLLBARUPBUTTON, ...DOWNBUTTON  square 16x16 tiles, one a state; only state 0 (normal)
                                      is drawn, so one tile: an up / down arrow for the vertical
                                      bar, turned a quarter counterclockwise for the horizontal one
  SKIN2_SCROLLBAR                     5 tiles 16x8, the vertical thumb: top cap, fill, grip, fill,
                                      bottom cap (turned a quarter counterclockwise: left to right)
  SKIN2_TRACKBAR                      12x5, three parts of 4: left cap, middle, right cap
  SKIN2_TRACKBARSLIDER                11x19 thumb pointing down; SKIN2_TRACKBARVSLIDER the same
                                      pointing right (19x11)
  SKIN2_PROGRESSBAR1..4               3x14 left cap, 6x14 fill, 6x14 empty track, 3x14 right cap
  SKIN2_TABCONTROL                    3 tiles 17x21: normal, hover, selected
  SKIN2_TITLEBUTTONS                  4 tiles 18x18: close, maximize, restore, minimize
  SKIN2_SCROLLBUTTON                  2 tiles 16x16: left, right
  Others are whole images: stretched strips (SKIN2_TOOLBAR 4x26, its top two rows the toolbar start
  colour) or plain frames.
Flags (one byte, 1 true): FLAGS below. tests/data/Secret.ssk is this skin with the password "secret".
"""
import os
import struct
import sys
import zlib

RGB = lambda v: ((v >> 16) & 255, (v >> 8) & 255, v & 255)
FORM, CONTROL, BORDER, TEXT = 0xE3E9F0, 0xE3E9F0, 0x8A9BB0, 0x1F2A36
ACCENT, DARK, LIGHT, WHITE = 0x5B84B8, 0x46689A, 0xC5D7EC, 0xF7F9FC
DIS_BORDER, DIS_FILL, TRACK, SCROLL = 0xB4BECA, 0xECEFF3, 0xF3F6F9, 0xD5DDE7

COLORS = {
    'TRANSCOLOR': 0xFF00FF, 'TITLEFONTCOLOR': 0xFFFFFF, 'FORMCOLOR': FORM,
    'MENUBARSTARTCOLOR': 0xEEF2F7, 'MENUBARENDCOLOR': 0xD3DCE7, 'TOPSELECTEDMENUCOLOR': LIGHT,
    'TOPSELECTEDMENUBORDERCOLOR': 0x6F8FB5, 'TOPSELECTEDMENUFONTCOLOR': TEXT, 'TOPMENUFONTCOLOR': TEXT,
    'LEFTBARSTARTCOLOR': 0xEEF2F7, 'LEFTBARENDCOLOR': 0xC9D4E1, 'MENUITEMCOLOR': WHITE,
    'MENUITEMFONTCOLOR': TEXT, 'SELECTEDMENUCOLOR': LIGHT, 'SELECTEDMENUBORDERCOLOR': 0x6F8FB5,
    'SELECTEDMENUFONTCOLOR': 0x10202F, 'TOOLBARSTARTCOLOR': 0xEEF2F7, 'TOOLBARENDCOLOR': 0xD3DCE7,
    'TOOLBARONCOLOR': LIGHT, 'TOOLBARBORDERCOLOR': BORDER, 'TOOLBARDOWNCOLOR': 0xA9C1DE,
    'CONTROLCOLOR': CONTROL, 'CONTROLBORDERCOLOR': BORDER, 'CONTROLFONTCOLOR': TEXT,
    'BUTTONFONTCOLOR': TEXT, 'SCROLLBARCOLOR': SCROLL, 'TABCONTROLCOLOR': 0xEEF2F7,
    'TABCONTROLBORDERCOLOR': BORDER, 'TABCONTROLACTIVEFONTCOLOR': 0x10202F,
    'TABCONTROLINACTIVEFONTCOLOR': 0x5A6B7F, 'SIDECHANNELCOLOR': 0xEEF2F7,
    'SIDECHANNELBORDERCOLOR': BORDER,
}
FLAGS = {'TITLEFIVESECT': 1, 'BOTTOMBORDERTHREESECT': 1, 'TITLEBARNEEDREGION': 0,
         'BOTTOMBORDERNEEDREGION': 0}


class Image:
    def __init__(self, w, h, color=FORM):
        self.w, self.h = w, h
        self.px = [[color] * w for _ in range(h)]

    def rect(self, x, y, w, h, color):
        for j in range(max(y, 0), min(y + h, self.h)):
            for i in range(max(x, 0), min(x + w, self.w)):
                self.px[j][i] = color

    def frame(self, x, y, w, h, border, fill, outside=None):
        """A box with a one-pixel border; its corner pixels take the outside colour if given."""
        self.rect(x, y, w, h, border)
        self.rect(x + 1, y + 1, w - 2, h - 2, fill)
        if outside is not None:
            for cx, cy in ((x, y), (x + w - 1, y), (x, y + h - 1), (x + w - 1, y + h - 1)):
                self.px[cy][cx] = outside

    def paste(self, other, x, y):
        for j in range(other.h):
            self.px[y + j][x:x + other.w] = other.px[j]

    def rotated(self):
        """A quarter turn counterclockwise: pixel (x, y) goes to (y, w - 1 - x)."""
        out = Image(self.h, self.w)
        for y in range(self.h):
            for x in range(self.w):
                out.px[self.w - 1 - x][y] = self.px[y][x]
        return out

    def bmp(self):
        row = (self.w * 3 + 3) & ~3
        data = b''.join(bytes(c for v in r for c in reversed(RGB(v))).ljust(row, b'\0')
                        for r in reversed(self.px))
        return (struct.pack('<2sIHHI', b'BM', 54 + len(data), 0, 0, 54)
                + struct.pack('<IiiHHIIiiII', 40, self.w, self.h, 1, 24, 0, len(data), 2835, 2835, 0, 0)
                + data)


def strip(tiles):
    out = Image(sum(t.w for t in tiles), tiles[0].h)
    x = 0
    for t in tiles:
        out.paste(t, x, 0)
        x += t.w
    return out


def mix(a, b, t):
    return sum(round(((a >> s) & 255) * (1 - t) + ((b >> s) & 255) * t) << s for s in (0, 8, 16))


def gradient(w, h, top, bottom, vertical=True):
    img = Image(w, h)
    for j in range(h):
        for i in range(w):
            img.px[j][i] = mix(top, bottom, (j / max(h - 1, 1)) if vertical else (i / max(w - 1, 1)))
    return img


def checkbox(state, enabled):
    border, fill, mark = (DARK, 0xFFFFFF, DARK) if enabled else (DIS_BORDER, DIS_FILL, DIS_BORDER)
    img = Image(13, 13)
    img.frame(0, 0, 13, 13, border, fill)
    if state == 'checked':
        for x, y in ((3, 6), (4, 7), (5, 8), (6, 7), (7, 6), (8, 5), (9, 4)):
            img.rect(x, y - 1, 1, 3, mark)
    elif state == 'indeterminate':
        img.rect(3, 3, 7, 7, mark)
    return img


def radio(checked, enabled):
    border, fill, dot = (DARK, 0xFFFFFF, ACCENT) if enabled else (DIS_BORDER, DIS_FILL, DIS_BORDER)
    img = Image(13, 13, CONTROL)
    edge = lambda v: min(max(v, 0.0), 1.0)
    for y in range(13):
        for x in range(13):
            d = ((x - 6) ** 2 + (y - 6) ** 2) ** 0.5
            c = mix(mix(CONTROL, border, edge(6.6 - d)), fill, edge(5.1 - d))
            img.px[y][x] = mix(c, dot, edge(3.2 - d)) if checked else c
    return img


def button(border, top, bottom):
    img = Image(17, 21)
    img.frame(0, 0, 17, 21, border, bottom, FORM)
    g = gradient(15, 9, top, bottom)
    img.paste(g, 1, 1)
    return img


def arrow(size, down, color=0x3C4F66):
    """A square button with a triangle pointing up, or down."""
    img = Image(size, size, SCROLL)
    img.frame(0, 0, size, size, BORDER, 0xE9EEF4, SCROLL)
    for k in range(4):
        y = size // 2 + 1 - k if not down else size // 2 - 2 + k
        img.rect(size // 2 - 4 + k, y, 8 - 2 * k, 1, color)
    return img


def thumb_part(kind):
    """A 16x8 part of the vertical thumb: 'cap', 'fill' or 'grip' (caps are drawn as top caps)."""
    img = Image(16, 8, SCROLL)
    img.rect(1, 0, 14, 8, 0x7F93AD)
    img.rect(2, 0, 12, 8, 0xC3D0DF)
    if kind == 'cap':
        img.rect(0, 0, 16, 2, SCROLL)
        img.rect(2, 1, 12, 1, 0x7F93AD)
    if kind == 'grip':
        for y in (1, 3, 5):
            img.rect(5, y, 6, 1, 0x7F93AD)
            img.rect(5, y + 1, 6, 1, 0xE9EEF4)
    return img


def flipped(img):
    out = Image(img.w, img.h)
    out.px = [list(r) for r in reversed(img.px)]
    return out


def bar_part(w, fill_top, fill_bottom, left=False, right=False):
    """A 14-high part of the progress bar: border rows, a lighter top and a darker bottom."""
    img = Image(w, 14, BORDER)
    img.paste(gradient(w, 12, fill_top, fill_bottom), 0, 1)
    if left or right:
        x = 0 if left else w - 1
        img.rect(x, 0, 1, 14, BORDER)
        img.px[0][x] = img.px[13][x] = FORM
    return img


def slider():
    img = Image(11, 19)
    img.frame(0, 0, 11, 14, DARK, 0xFFFFFF, FORM)
    img.paste(gradient(9, 12, 0xFFFFFF, LIGHT), 1, 1)
    for k in range(5):
        img.rect(k + 1, 14 + k, 9 - 2 * k, 1, LIGHT)
        img.px[14 + k][k] = img.px[14 + k][10 - k] = DARK
    img.px[18][5] = DARK
    return img


def title_button(glyph):
    img = Image(18, 18, ACCENT)
    img.frame(1, 1, 16, 16, 0xDCE6F2, 0x6F93C2 if glyph != 'close' else 0xC0504D, ACCENT)
    w = 0xFFFFFF
    if glyph == 'close':
        for k in range(8):
            img.rect(5 + k, 5 + k, 1, 1, w)
            img.rect(12 - k, 5 + k, 1, 1, w)
    elif glyph == 'maximize':
        img.frame(5, 5, 8, 8, w, 0x6F93C2)
        img.rect(5, 6, 8, 1, w)
    elif glyph == 'restore':
        img.frame(7, 4, 7, 7, w, 0x6F93C2)
        img.frame(4, 7, 7, 7, w, 0x6F93C2)
    else:
        img.rect(5, 11, 8, 2, w)
    return img


def bitmaps():
    checks = [checkbox(s, e) for e in (True, False) for s in ('checked', 'indeterminate', 'unchecked')]
    cap = thumb_part('cap')
    title = [gradient(8, 30, 0x7FA1CC, 0x4E74A6) for _ in range(5)]
    for t, x in ((title[0], 0), (title[4], 7)):
        t.px[0][x] = FORM
    menu_check = Image(18, 18, 0xEEF2F7)
    menu_check.frame(1, 1, 16, 16, 0x6F8FB5, LIGHT)
    for x, y in ((5, 9), (6, 10), (7, 11), (8, 10), (9, 9), (10, 8), (11, 7), (12, 6)):
        menu_check.rect(x, y - 1, 1, 2, TEXT)
    toolbar = gradient(4, 26, 0xEEF2F7, 0xD3DCE7)
    toolbar.rect(0, 0, 4, 2, 0xEEF2F7)
    tab_line = Image(4, 3, BORDER)
    tab_line.rect(0, 1, 4, 2, 0xEEF2F7)
    scroll_buttons = [arrow(16, False).rotated(), arrow(16, True).rotated()]
    track = Image(12, 5)
    track.frame(0, 0, 12, 5, BORDER, 0xD0D9E4, FORM)
    track.rect(1, 3, 10, 1, TRACK)
    return {
        'CHECKBOX': strip(checks),
        'CHECKBOXLIST': strip(checks),
        'RADIOBUTTON': strip([radio(c, e) for e in (True, False) for c in (True, False)]),
        'BUTTON': strip([button(BORDER, 0xFFFFFF, 0xDCE4EE), button(ACCENT, 0xFFFFFF, 0xD6E4F3),
                         button(DARK, 0xB7CBE3, 0xD6E2F0)]),
        'SCROLLBARUPBUTTON': arrow(16, False),
        'SCROLLBARDOWNBUTTON': arrow(16, True),
        'SCROLLBAR': strip([cap, thumb_part('fill'), thumb_part('grip'), thumb_part('fill'), flipped(cap)]),
        'SCROLLBUTTON': strip(scroll_buttons),
        'TRACKBAR': track,
        'TRACKBARSLIDER': slider(),
        'TRACKBARVSLIDER': slider().rotated(),
        'PROGRESSBAR1': bar_part(3, 0xFFFFFF, TRACK, left=True),
        'PROGRESSBAR2': bar_part(6, 0x9DBBE0, ACCENT),
        'PROGRESSBAR3': bar_part(6, 0xFFFFFF, TRACK),
        'PROGRESSBAR4': bar_part(3, 0xFFFFFF, TRACK, right=True),
        'CHECKEDMENUICON': menu_check,
        'MENUBAR': gradient(4, 22, 0xEEF2F7, 0xD3DCE7),
        'TOOLBAR': toolbar,
        'TABCONTROL': strip([button(BORDER, 0xF7F9FC, 0xE3E9F0), button(ACCENT, 0xFFFFFF, 0xE6EEF7),
                             button(BORDER, 0xFFFFFF, 0xFFFFFF)]),
        'TABCONTROLLINE': tab_line,
        'SIDECHANNELBAR': gradient(4, 24, 0xEEF2F7, 0xC9D4E1),
        'SIDECHANNELTITLE': gradient(4, 24, 0x7FA1CC, 0x4E74A6),
        'TITLEBAR1': title[0], 'TITLEBAR2': title[1], 'TITLEBAR3': title[2],
        'TITLEBAR4': title[3], 'TITLEBAR5': title[4],
        'FORMLEFTBORDER': gradient(4, 8, 0x4E74A6, 0x7FA1CC, vertical=False),
        'FORMRIGHTBORDER': gradient(4, 8, 0x7FA1CC, 0x4E74A6, vertical=False),
        'FORMBOTTOMBORDER1': gradient(8, 4, 0x7FA1CC, 0x4E74A6),
        'FORMBOTTOMBORDER2': gradient(8, 4, 0x7FA1CC, 0x4E74A6),
        'FORMBOTTOMBORDER3': gradient(8, 4, 0x7FA1CC, 0x4E74A6),
        'MINIMIZEDTITLE': gradient(160, 30, 0x7FA1CC, 0x4E74A6),
        'TITLEBUTTONS': strip([title_button(g) for g in ('close', 'maximize', 'restore', 'minimize')]),
    }


def skin_data():
    items = [(name, 0, img.bmp()) for name, img in bitmaps().items()]
    items += [(name, 1, struct.pack('<i', RGB(v)[0] | RGB(v)[1] << 8 | RGB(v)[2] << 16))
              for name, v in COLORS.items()]
    items += [(name, 2, bytes([v])) for name, v in FLAGS.items()]
    body, offset = b'', 24
    for name, kind, data in items:
        nxt = offset + 77 + len(data)
        body += struct.pack('<64sBiii', ('SKIN2_' + name).encode(), kind, offset + 77, len(data), nxt) + data
        offset = nxt
    body += struct.pack('<64sBiii', b'', 0, 0, 0, 0)
    return struct.pack('<12sIiI', b'SKINDATA.SK2', 24 + len(body), 0, 24) + body


CRC = []
for n in range(256):
    c = n
    for _ in range(8):
        c = (0xEDB88320 ^ (c >> 1)) if c & 1 else c >> 1
    CRC.append(c)


def encrypt(data, password):
    """The zip password cipher (traditional PKWARE encryption)."""
    keys = [0x12345678, 0x23456789, 0x34567890]

    def update(b):
        keys[0] = CRC[(keys[0] ^ b) & 255] ^ (keys[0] >> 8)
        keys[1] = ((keys[1] + (keys[0] & 255)) * 134775813 + 1) & 0xFFFFFFFF
        keys[2] = CRC[(keys[2] ^ (keys[1] >> 24)) & 255] ^ (keys[2] >> 8)

    for ch in password.encode('latin-1'):
        update(ch)
    out = bytearray()
    for b in data:
        t = (keys[2] & 0xFFFF) | 2
        out.append(b ^ (((t * (t ^ 1)) >> 8) & 255))
        update(b)
    return bytes(out)


def archive(payload, password=None):
    name = b'SKINDATA.SK2'
    packer = zlib.compressobj(9, zlib.DEFLATED, -15)
    data = packer.compress(payload) + packer.flush()
    crc, flags = zlib.crc32(payload), 0
    if password:
        # 11 bytes of the 12-byte header are arbitrary; the last repeats the CRC's top byte.
        data = encrypt(bytes(range(11)) + bytes([crc >> 24]) + data, password)
        flags = 1
    common = struct.pack('<HHHHIII', flags, 8, 0, 0x5821, crc, len(data), len(payload))
    local = b'SK\x03\x04' + struct.pack('<H', 20) + common + struct.pack('<HH', len(name), 0) + name
    central = (b'PK\x01\x02' + struct.pack('<HH', 20, 20) + common
               + struct.pack('<HHHHHII', len(name), 0, 0, 0, 0, 0, 0) + name)
    end = b'PK\x05\x06' + struct.pack('<HHHHIIH', 0, 0, 1, 1, len(central), len(local) + len(data), 0)
    return local + data + central + end


if __name__ == '__main__':
    out = sys.argv[1] if len(sys.argv) > 1 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'Default.ssk')
    with open(out, 'wb') as f:
        f.write(archive(skin_data(), sys.argv[2] if len(sys.argv) > 2 else None))
