#!/usr/bin/env python3
"""Writes the level content: Content/Graphics/Maps/MapDataID_nnn, MapTriggersID_nnn,
MapCollisionID_nnn and Content/Graphics/LGroups/LevelGroupID_001..010.
Usage: python3 tools/make_levels.py [ASSEMBLY_NAME]   (run from anywhere; default TheGame)

Map cells (22 x 12, read by ENGINE.MapDataReader: byte version, u16 width, u16 height, int16
cells row by row), as PlayerData_Shapes.Init and Alien_BackDrop read them:
- columns 0..9, rows 0..11: shape layer. All cells holding 1024+s (s 1..253) form one shape; the
  pattern (moved to its top-left) must equal a SHAPE_Handler pattern, whose table row becomes the
  shape type. The colour comes from 1024+s, 16, 32 or 48 lower, giving 1025..1037 (red..green
  extra), so s mod 16 must be 1..13. Positions in this layer do not matter (shapes are dropped at
  random free spots); here they sit where they solve the level.
- columns 12..21, rows 0..11: target layer. A cell above 1024 is a target; its value is the hint
  colour (same code as above). Here each target cell holds the value of the shape that covers it.
The level ends when every target cell is covered, so the shapes' cells equal the targets exactly.
Brick set 1 has bricks 0..63 only (MapData.Init looks them up), so every value stays below 1088."""
import os, re, sys, random

REPO = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
sys.path.insert(0, os.path.join(REPO, '..', 'shared', 'tools', 'content'))
import xnbgen as X

ASM = sys.argv[1] if len(sys.argv) > 1 else 'TheGame'
OUT = os.path.join(REPO, 'Content', 'Graphics')
R = lambda name: f'ENGINE.{name}, {ASM}'
W, H, GX, GY, TARGET_COL = 22, 12, 10, 12, 12

# SHAPE_Handler.Shapes_Handler_Data rows in table order: the row index is the shape type used.
src = open(os.path.join(REPO, 'src', 'ENGINE', 'SHAPE_Handler.cs')).read()
ROWS = re.findall(r'new SHAPE_Handler\(SHAPETYPE\.(\w+),\s*"([^"]*)"', src)
PIECES = []   # (row, name, cells)
for row, (name, pat) in enumerate(ROWS):
    cells = frozenset((x, y) for y, r in enumerate(pat.split(',')) for x, c in enumerate(r) if c == '1')
    if cells:
        assert min(x for x, _ in cells) == 0 and min(y for _, y in cells) == 0, name
        PIECES.append((row, name, cells))
COLOURS = ['Red', 'Blue', 'White', 'Black', 'Green', 'LightGray', 'Orange', 'Yellow', 'Pink',
           'Brown', 'Red_Extra', 'Brown_Extra', 'Green_Extra']   # 1025..1037

# Level ids of SHAPE_LEVTIME_Handler.Shapes_LevelTime_Handler_Data (MAPS values), in table order.
NAMES = {1: '4b4_01', 2: '4b4_02', 3: '4b4_03', 4: '4b4_04', 5: '4b4_05', 6: 'Pic_01_Duck', 7: '4b4_06',
         8: '4b6_01', 9: '4b6_02', 11: 'Pic_08_Chrismas_tree', 12: 'Pic_09_Dog', 13: 'Pic_05_Flower',
         15: 'Pic_12_Strawberry', 16: 'Pic_07_TV', 17: 'Pic_11_Snail', 19: 'Pic_02_House', 20: 'Pic_03_Tree',
         22: 'Pic_10_Car', 23: '4b4_08', 24: '4b4_07', 25: '4b4_09', 26: '4b4_10', 27: '4b4_11', 28: '4b4_12',
         29: 'Pic_04_Cherry', 30: 'Pic_06_Bed', 31: '4b6_11', 32: '4b6_12',
         **{33 + i: f'4b6_{3 + i:02d}' for i in range(8)}, **{41 + i: f'6b6_{1 + i:02d}' for i in range(12)},
         53: 'LASTID', **{i: f'({i})' for i in list(range(54, 59)) + list(range(60, 68))}}
TABLE = [1, 1, 2, 3, 4, 5, 7, 24, 23, 25, 26, 27, 28, 8, 9] + list(range(33, 41)) + [31, 32] + \
        list(range(41, 53)) + [6, 19, 20, 29, 13, 30, 16, 11, 12, 22, 17, 15, 51, 52, 53] + \
        list(range(54, 59)) + list(range(60, 68))
LEVELS = list(dict.fromkeys(TABLE))
ids = {v: k for k, v in NAMES.items()}
assert TABLE == [ids.get(n, int(c or 0)) for n, c in re.findall(r'new SHAPE_LEVTIME_Handler\((?:MAPS\.MAP_(\w+)|\(MAPS\)(\d+))', src)]


def tile(region, rng):
    """Exact cover of the region by table pieces of 3 or 4 cells (4 tried first, in a fresh
    random order at each step), or None."""
    used = []
    def go(free):
        if not free:
            return True
        ax, ay = min(free, key=lambda c: (c[1], c[0]))
        order = [p for p in PIECES if len(p[2]) in (3, 4)]
        rng.shuffle(order)
        order.sort(key=lambda p: -len(p[2]))
        for p in order:
            px, py = min(p[2], key=lambda c: (c[1], c[0]))
            cells = {(ax - px + x, ay - py + y) for x, y in p[2]}
            if cells <= free and len(used) < len(COLOURS):
                used.append((p, cells))
                if go(free - cells):
                    return True
                used.pop()
        return False
    return used if go(frozenset(region)) else None


def grow(n, rng):
    """n pieces joined edge to edge near the middle of the grid (the picture levels)."""
    placed, occ = [], set()
    while len(placed) < n:
        p = rng.choice([q for q in PIECES if len(q[2]) >= 3])
        ox, oy = (3, 4) if not placed else rng.choice(sorted(occ))
        ox, oy = ox + rng.randint(-2, 2), oy + rng.randint(-2, 2)
        cells = {(ox + x, oy + y) for x, y in p[2]}
        near = {(x + dx, y + dy) for x, y in occ for dx, dy in ((1, 0), (-1, 0), (0, 1), (0, -1))}
        if all(0 <= x < GX and 0 <= y < GY for x, y in cells) and not cells & occ and (not occ or cells & near):
            placed.append((p, cells))
            occ |= cells
    return placed


def spawn_ok(shapes, rng, trials=300):
    """Replays PlayerData_Shapes.Init's random drops: a drop must always find room (its retry
    loop never ends otherwise) and the drops must not already cover every target."""
    targets = set().union(*(c for _, c in shapes))
    for _ in range(trials):
        occ = set()
        for p, _c in shapes:
            spots = [(x, y) for x in range(GX) for y in range(GY)
                     if all(x + i < GX and y + j < GY and (x + i, y + j) not in occ for i, j in p[2])]
            if not spots:
                return False
            x, y = rng.choice(spots)
            occ |= {(x + i, y + j) for i, j in p[2]}
        if targets <= occ:
            return False
    return True


def make_level(lid):
    name = NAMES[lid]
    size = re.match(r'(\d)b(\d)_', name)
    for seed in range(lid * 1000, lid * 1000 + 1000):
        rng = random.Random(seed)
        if size:
            w, h = int(size.group(1)), int(size.group(2))
            x0, y0 = (GX - w) // 2, (GY - h) // 2
            shapes = tile({(x0 + x, y0 + y) for x in range(w) for y in range(h)}, rng)
        else:
            shapes = grow(3 + lid % 2, rng)
        if shapes and spawn_ok(shapes, random.Random(seed)):
            break
    else:
        raise SystemExit(f'no playable layout for level {lid}')
    codes = sorted(rng.sample(range(1, len(COLOURS) + 1), len(shapes)))   # spawn order is s order
    cells = [[0] * W for _ in range(H)]
    desc = []
    for k, (p, cs) in enumerate(shapes):
        s = codes[k]
        for x, y in cs:
            cells[y][x] = cells[y][x + TARGET_COL] = 1024 + s
        desc.append(f'{p[1]}/{COLOURS[s - 1]}')
    payload = X.u8(1) + X.u16(W) + X.u16(H) + b''.join(X.i16(v) for r in cells for v in r)
    return payload, f'{lid:3d} {name:22s} targets={sum(len(c) for _, c in shapes):2d} ' + ' '.join(desc)


def trig(count, ints, ver=1):
    """MapTriggerReader payload: version byte, count byte, int16 n, int16[n]."""
    return X.u8(ver) + X.u8(count) + X.i16(len(ints)) + b''.join(X.u16(v) for v in ints)


def put(rel, data):
    p = os.path.join(OUT, rel)
    os.makedirs(os.path.dirname(p), exist_ok=True)
    open(p, 'wb').write(data)


for lid in LEVELS:
    payload, line = make_level(lid)
    put(f'Maps/MapDataID_{lid:03d}.xnb', X.custom(R('MapDataReader'), payload))
    print(line)
for lid in [0] + LEVELS:   # map slot 0 is loaded lazily too (GameCode.GetMapData)
    put(f'Maps/MapTriggersID_{lid:03d}.xnb', X.custom(R('MapTriggerReader'), trig(0, [])))
    put(f'Maps/MapCollisionID_{lid:03d}.xnb', X.custom(R('MapCollisionReader'), X.u8(0)))

# Level groups (GamePlayInfo.LoadData): count = number of levels, then start, end, reserved and
# the level ids. 1-4 are the four pages of the level grid, 5 the ids after them, 6-10 mixes of
# ten; random play picks from the first ten entries, so every group holds at least ten.
pages = [TABLE[1 + 12 * i: 13 + 12 * i] for i in range(4)]
extra = [lid for lid in LEVELS if lid not in sum(pages, [])]
groups = pages + [extra] + [[pg[2 * g + k] for pg in pages for k in (0, 1)] + extra[2 * g: 2 * g + 2] for g in range(5)]
for i, ids in enumerate(groups, 1):
    put(f'LGroups/LevelGroupID_{i:03d}.xnb', X.custom(R('MapTriggerReader'), trig(len(ids), [ids[0], ids[-1], 0] + ids)))
    print(f'LevelGroupID_{i:03d}: {ids}')
