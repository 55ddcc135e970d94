#!/usr/bin/env python3
"""Writes the blank placeholder content as .xnb files in XNA's layout, read by the game's own
readers: models with one bone and no geometry (the zombies carry the skinning data and the named
meshes the game looks up), and the avatar animation clips with a name and a length."""
import os, struct

READERS = [
    "BraveTo.SunBurn.Framework.Content.Readers.ModelReader",
    "BraveTo.SunBurn.Framework.Content.StringReader",
    "SkinnedModel.SkinningDataReader",
    "BraveTo.SunBurn.Framework.Content.ListReader`1[[BraveTo.SunBurn.Framework.Primitives.Matrix]]",
    "BraveTo.SunBurn.Framework.Content.ListReader`1[[System.Int32]]",
    "SkinnedModel.AnimationClipReader",
    "BraveTo.SunBurn.Framework.Content.TimeSpanReader",
    "BraveTo.SunBurn.Framework.Content.DefaultEffectReader",
    "AOTD_Xbox360Release.CustomAvatarAnimationDataReader",
]
MODEL, STRING, SKINNING, MATRICES, INTS, CLIP, TIMESPAN, DEFAULT_EFFECT, AVATAR_CLIP = range(1, 10)
IDENTITY = struct.pack("<16f", *[1.0 if i % 5 == 0 else 0.0 for i in range(16)])

def uint7(n):
    out = b""
    while n >= 0x80:
        out += bytes([n & 0x7F | 0x80])
        n >>= 7
    return out + bytes([n])

def string(s):
    data = s.encode("utf-8")
    return uint7(len(data)) + data

def xnb(body, shared, used):
    readers = uint7(len(used)) + b"".join(string(READERS[r - 1]) + struct.pack("<i", 0) for r in used)
    rest = readers + uint7(shared) + body
    return b"XNBw\x05\x00" + struct.pack("<I", 10 + len(rest)) + rest

def skinning(clips):
    body = uint7(SKINNING)
    body += uint7(MATRICES) + struct.pack("<i", 1) + IDENTITY
    body += uint7(MATRICES) + struct.pack("<i", 1) + IDENTITY
    body += uint7(INTS) + struct.pack("<ii", 1, -1)
    body += struct.pack("<i", len(clips))
    for name in clips:
        # one second long, no keyframes: the bone keeps its bind pose
        body += string(name) + uint7(CLIP) + uint7(TIMESPAN) + struct.pack("<q", 10000000) + struct.pack("<i", 0)
    return body

def model(clips=None, meshes=()):
    body = uint7(MODEL) + struct.pack("<I", 1) + uint7(STRING) + string("root") + IDENTITY
    body += b"\x00" + struct.pack("<I", 0)
    body += struct.pack("<i", len(meshes))
    for i, name in enumerate(meshes):
        body += uint7(STRING) + string(name) + b"\x01" + struct.pack("<4f", 0, 0, 0, 1) + uint7(0)
        body += struct.pack("<i", 1) + struct.pack("<4i", 0, 0, 0, 0) + uint7(0)
        body += uint7(0) + uint7(0) + uint7(i + 1)
    body += b"\x01" + (skinning(clips) if clips is not None else uint7(0))
    body += uint7(DEFAULT_EFFECT) * len(meshes)
    return xnb(body, len(meshes), range(MODEL, AVATAR_CLIP))

def avatar_clip(name, seconds):
    return xnb(uint7(1) + string(name) + struct.pack("<d", seconds) + struct.pack("<i", 0), 0, [AVATAR_CLIP])

FILES = {
    "Models/Items/Sword/Sword": model(),
    "Models/Items/Hatchet/Hatchet": model(),
    "Models/Items/Shovel/Shovel": model(),
    "Models/Items/Pistol/Pistol": model(),
    "Skybox/skybox": model(),
    "Skybox/Treeline/treeline": model(),
    "Characters/Male1/zombie1": model(["run", "attack1", "attack2", "attack3", "hit1", "hit2"]),
    "Characters/Male1/zombiewalk": model(["walk"]),
    "Characters/Male1/zombiedie": model(["die"]),
    "Characters/Male2/zombie2": model([], ["python_template-jacket", "python_template-jeans01"]),
    "Characters/Male3/zombie3": model([]),
    "Characters/Female1/zombie3_female": model([]),
    "Characters/Female1/zombie4_female": model([], ["python_template-tshirt_short", "python_template-fhair01"]),
}
for name, seconds in [("FistsUpFirstPerson", 0.9), ("FistsDownFirstPerson", 0.4), ("FistsWalkingFirstPerson", 1.0),
                      ("MeleeUpFirstPerson", 0.9), ("MeleeDownFirstPerson", 0.4), ("MeleeWalkingFirstPerson", 1.0),
                      ("SwingAxeFirstPerson", 0.6), ("SwingSwordFirstPerson", 0.6), ("Shoot", 0.33),
                      ("FistsPunchLeft", 0.55), ("FistsPunchRight", 0.6), ("Faint", 4.2), ("SwingHammer", 0.6),
                      ("Run", 1.0), ("Punch", 0.55)]:
    FILES["AvatarAnimations/" + name] = avatar_clip(name, seconds)

here = os.path.dirname(os.path.abspath(__file__))
for name, data in FILES.items():
    path = os.path.join(here, name + ".xnb")
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(data)
