#!/usr/bin/env python3
"""Writes the blank placeholder art and sound under Content/ (the original assets are missing).
Names come from the project's own tables (RawData_Pages, Model_Manager, Sound_Manager), so a row
added there gets its file on the next run. Uses the writers in ../shared/tools/content/.
Usage: python3 tools/make_content.py   (from the repository root; level data: tools/make_levels.py)"""
import glob, os, re, sys
ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
sys.path.insert(0, os.path.join(ROOT, '..', 'shared', 'tools', 'content'))
import xnbgen as X, xactgen as A

OUT = os.path.join(ROOT, 'Content')
def src(rel): return open(os.path.join(ROOT, 'src', rel)).read()
def put(rel, data):
    p = os.path.join(OUT, rel); os.makedirs(os.path.dirname(p), exist_ok=True)
    open(p, 'wb').write(data)

# Pages: an opaque flat grey per page, so the layout shows on a screenshot; "Unknown" is the
# default page name. OverLay is drawn above every screen, so its placeholder is clear.
pages = re.findall(r'm_Pages\.Add\(\s*(\d+),\s*"([^"]+)",\s*(\d+),\s*(\d+)\)', src('TheGame/RawData_Pages.cs'))
for _id, name, w, h in pages + [('0', 'Unknown', '32', '32')]:
    g = 60 + (int(_id) * 37) % 160
    put(f'Graphics/Pages/{name}.xnb', X.texture2d(int(w), int(h), (g, g, g, 0 if name == 'OverLay' else 255), compress=True))

# Particle textures load by bare name from the content root.
for f in glob.glob(os.path.join(ROOT, 'src', 'WORLD_3D', '*.cs')):
    for name in re.findall(r'TextureName = "([^"]+)"', open(f).read()):
        put(f'{name}.xnb', X.texture2d(16, 16, (255, 255, 255, 255)))

put('Graphics/Fonts/Verdanab.xnb', open(os.path.join(ROOT, '..', 'shared', 'tools', 'content', 'font_template.xnb'), 'rb').read())

def lz4_block_decode(data):
    out, i = bytearray(), 0
    while i < len(data):
        token = data[i]; i += 1
        n = token >> 4
        if token >> 4 == 15:
            while True:
                b = data[i]; i += 1; n += b
                if b != 255: break
        out += data[i:i + n]; i += n
        if i >= len(data): break
        offset = data[i] | data[i + 1] << 8; i += 2
        m = token & 15
        if m == 15:
            while True:
                b = data[i]; i += 1; m += b
                if b != 255: break
        for _ in range(m + 4): out.append(out[-offset])
    return bytes(out)

# Models: the template cube with its BasicEffect, for models registered with a processor number;
# the models registered by name alone are drawn through the shapes' own effect (Display3D sets
# Texture, Alpha, the light colours and the matrices on it), so their cube carries an effect with
# those parameters in place of the BasicEffect, which is the template's last shared resource.
model = open(os.path.join(ROOT, '..', 'shared', 'tools', 'content', 'model_template.xnb'), 'rb').read()
body = lz4_block_decode(model[14:]) if model[5] & 0x40 else model[10:]
basic = len(body) - 47   # type byte, no texture, three colours, power, alpha, vertex colour flag
code = X.mgfx([('World', 'matrix'), ('View', 'matrix'), ('Projection', 'matrix'), ('Texture', 'texture2d'),
               ('Alpha', 'float'), ('LightDirection', 'float3'), ('LightColor', 'float3'),
               ('AmbientColor', 'float3'), ('TextureEnabled', 'bool')])
# The board cell (Shape_BackGround) is drawn a cell (50 units) apart in a level and 80 apart on the
# level grid, its medal or lock ring (Shape_Outter) around it, and each shape at its anchor cell:
# their cubes (2 units) are scaled through the root bone, so the ring encloses the cell and a shape
# fills the cell it sits on. The ring's BasicEffect names a texture, which turns TextureEnabled on,
# so a locked or medal ring shows the page the code gives it.
def cube(size=2, texture='', effect=None):
    c = bytearray(body); at = body.index(X.s7('Root')) + 5
    for k in (0, 5, 10): c[at + 4 * k:at + 4 * k + 4] = X.f32(size / 2)
    if effect:
        c = c[:basic] + b'\x06' + X.u32(len(effect)) + effect
        c = c.replace(X.s7('Microsoft.Xna.Framework.Content.BasicEffectReader'), X.s7('Microsoft.Xna.Framework.Content.EffectReader'))
    else:
        c[basic + 1:basic + 2] = X.s7(texture)
    return b'XNBd\x05\x01' + X.u32(len(c) + 10) + bytes(c)
sized = {'Shape_BackGround': cube(48), 'Shape_Outter': cube(52, '../Pages/Unknown')}
for m, processor in set(re.findall(r'new ModelData\("([^".]+)[^"]*"(,\s*\d)?\)', src('ENGINE/Model_Manager.cs'))):
    put(f'Graphics/Models/{m}.xnb', sized.get(m) or (model if processor else cube(44 if m.startswith('Shape_') else 2, effect=code)))

# Sounds: bank -1 entries are SoundEffects; the others are cues of their XACT bank.
sounds = re.findall(r'new SoundData\([^,]+,"([^".]+)[^"]*",(-1|\(int\)TheGame\.BANK\.\w+)\)', src('ENGINE/Sound_Manager.cs'))
banks = {'MENU': 'Menu', 'MAIN_GAME': 'MainGame', 'MUSIC_GAME': 'MusicGame'}
cues = {b: [] for b in banks.values()}
music = set()
for name, bank in sounds:
    bank = bank.strip().split('.')[-1]
    if bank == '-1':
        put(f'Graphics/SFX/{name}.xnb', X.soundeffect(0.05))
    elif name not in cues[banks[bank]]:
        cues[banks[bank]].append(name)
        if bank == 'MUSIC_GAME' or name == 'Menu': music.add(name)
cats = ('Global', 'Default', 'Music', 'SFX')
put('Audio/Shapes_Banks/CoolShapesBanks.xgs', A.xgs(cats))
for b, names in cues.items():
    put(f'Audio/Shapes_Banks/{b}WB.xwb', A.xwb(b, len(names), seconds=0.02))
    put(f'Audio/Shapes_Banks/{b}SB.xsb', A.xsb(b, names, {c: cats.index('Music' if c in music else 'SFX') for c in names}))
