/*
 * Loads keyframe data for scripts 1, 6 and 7 through 15 into the shared store
 * Game1.m_gGameData.m_GraphicScript3D, and the constructor does nothing else. Each node is opened
 * with AddBase and then either becomes an event node or is given a model or camera node with
 * frame, position, rotation, scale and alpha keys. The first argument of every call picks the
 * script and the second the node within it. In the key calls the third argument is a frame number,
 * and it rises within each node and channel. Position and scale keys end in three per-frame rates
 * equal to the change to the next key divided by the frame gap, so moving a key leaves the rates
 * on the key before it out of step unless they are recomputed too.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TheGame
{
    /// <summary>
    /// Has no fields and no members besides its constructor, so creating an instance is what loads
    /// the data.
    /// </summary>
    public class RawData_GraphicScript3D
    {
        /// <summary>
        /// Runs every call in order against Game1.m_gGameData.m_GraphicScript3D, which must already
        /// exist or the first call throws a NullReferenceException; a second instance repeats every
        /// call against that same shared object.
        /// </summary>
        public RawData_GraphicScript3D()
        {
            // idObject is base
            Game1.m_gGameData.m_GraphicScript3D.AddBase                 (1, 256,        0,0);
            // Script 1, node 1 is a model node whose keys all sit at frame 0 with zero rates, so
            // -220, -10, 0 and the other channels hold steady; the two AddKeysModel3DNode
            // overloads, three numbers then false, are paired this way for every model and camera
            // node in the constructor.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (1, 1, 0,160,   0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (1, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame            (1, 1, 0,26);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (1, 1, 0,-220, -10, 0, 0, 0, 0);
            // Every rotation key in this constructor passes 0 and 0 after its frame number.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (1, 1, 0,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (1, 1, 0,1, 1, 1, 0, 0, 0);
            // Every alpha key here passes 255 and a trailing 0 after its frame number.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (1, 1, 0,255, 0);

            // idObject is base
            Game1.m_gGameData.m_GraphicScript3D.AddBase                 (1, 256,        0,0);
            // Node 2 of script 1 is a camera opened with the same AddBase arguments as node 1;
            // only the second argument of the following calls changes, from 1 to 2.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode     (1, 2, 0,160,   0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode     (1, 2, false);
            // Camera nodes pass 0 to AddKeysFrame, while every model node passes a nonzero value.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame            (1, 2, 0,0);
            // The rates carry x and y to the frame-138 key: (388 - 260) / 138 = 0.9275 and (189 -
            // 180) / 138 = 0.0652, with z unchanged so its rate is 0.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (1, 2, 0, 260, 180, 0, 927.5362E-3f, 65.21739E-3f, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (1, 2, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (1, 2, 0, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (1, 2, 0, 255, 0);

            // A two-frame move to frame 140: 388 + 2 × -4 = 380, 189 + 2 × 0.5 = 190, 0 + 2 × 5 =
            // 10, landing exactly on the next key.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (1, 2, 138, 388, 189, 0, -4, 0.5f, 5);
            // The last position key of this node has zero rates, as every final key here does;
            // rotation, scale and alpha keep only their frame-0 keys.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (1, 2, 140, 380, 190, 10, 0, 0, 0);

            // idObject is base properties
            Game1.m_gGameData.m_GraphicScript3D.AddBase                 (6, 256,        0,0);
            // Script 6 holds one model node at the origin with zero rates; its 160 and frame value
            // 26 repeat script 1 node 1, and only the position differs.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (6, 1, 0,160,   0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (6, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame            (6, 1, 0,26);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (6, 1, 0,   0,  0,  0, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (6, 1, 0,   0,  0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (6, 1, 0,   1,  1,  1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (6, 1, 0, 255, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (7, 256);
            // Node 1 of script 7 is an event node opened by the two-argument AddBase overload; its
            // 211 comes after every key frame in this script, the last of which is 206.
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode             (7, 1, 211, 7, 0, 0);

            // idObject is camera
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (7, 256, 0,0);
            // Node 2 of script 7 is the camera, passing 407 where script 1's camera passed 160.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (7, 2, 0, 407, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (7, 2, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 2, 0, 0);
            // The camera's y climbs from 20 to 530 by frame 97: (530 - 20) / 97 = 5.2577 per
            // frame, the rate stored here.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 2, 0, -130, 20, 420, 0, 5.257732f, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 2, 0,0, 0);
            // Scale keys use the same layout as position keys (frame, three values, three rates);
            // with zero rates, -19, 1, 1 stays unchanged until the frame-202 key repeats it.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 2, 0, -19, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 2, 0, 255, 0);

            // The keys at 97 and 131 are equal and carry zero rates, which holds y at 530 for 34
            // frames.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 2, 97, -130, 530, 420, 0, 0, 0);
            // The way back down: (20 - 530) / (202 - 131) = -510 / 71 = -7.1831 per frame.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 2, 131, -130, 530, 420, 0, -7.183099f, 0);
            // At 202 the camera is back at its frame-0 position, and rotation, scale and alpha get
            // keys at the same frame.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 2, 202, -130, 20, 420, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 2, 202,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 2, 202, -19, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 2, 202, 255, 0);

            // idObject is object1
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (7, 256, 0,0);
            // Object1 is a static model: frame-0 keys only, frame value 1, zero rates.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 3, 0, 257, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 3, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 3, 0, 1);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 3, 0, -20, -10, 0, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 3, 0,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 3, 0, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 3, 0, 255, 0);

            // idObject is object2
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (7, 256, 0,0);
            // Object2 travels along x from -280 to -60 and back; each of its key frames gets a
            // full set of frame, position, rotation, scale and alpha keys.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 4, 0, 261, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 4, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 4, 0, 11);
            // (-60 - (-280)) / 101 = 220 / 101 = 2.1782 per frame brings x to the frame-101 key.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 4, 0, -280, -10, 20, 2.178218f, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 4, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 4, 0, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 4, 0, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 4, 101, 11);
            // Zero rates between 101 and 143 keep the model at x = -60 for 42 frames.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 4, 101, -60, -10, 20, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 4, 101, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 4, 101, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 4, 101, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 4, 143, 11);
            // The return leg: (-280 - (-60)) / (205 - 143) = -220 / 62 = -3.5484 per frame.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 4, 143, -60, -10, 20, -3.548387f, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 4, 143, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 4, 143, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 4, 143, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 4, 205, 11);
            // Ends at the starting x with zero rates.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 4, 205, -280, -10, 20, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 4, 205, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 4, 205, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 4, 205, 255, 0);

            // idObject is part1
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (7, 256, 0,0);
            // Part1 moves along z only: it holds at -210 until frame 21, goes out to -20 by 120,
            // holds until 170, then comes back to -210 by 206.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 5, 0, 257, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 5, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 5, 0, 18);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 5, 0, 80, -10, -210, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 5, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 5, 0, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 5, 0, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 5, 21, 18);
            // (-20 - (-210)) / (120 - 21) = 190 / 99 = 1.9192 per frame.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 5, 21, 80, -10, -210, 0, 0, 1.919192f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 5, 21, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 5, 21, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 5, 21, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 5, 120, 18);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 5, 120, 80, -10, -20, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 5, 120,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 5, 120, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 5, 120, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 5, 170, 18);
            // (-210 - (-20)) / (206 - 170) = -190 / 36 = -5.2778 per frame.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 5, 170, 80, -10, -20, 0, 0, -5.277778f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 5, 170, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 5, 170, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 5, 170, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 5, 206, 18);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 5, 206, 80, -10, -210, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 5, 206, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 5, 206, 1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 5, 206, 255, 0);

            // idObject is part2
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (7, 256, 0,0);
            // Part2 is a static model at -300, -40, 130 with frame-0 keys only.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 6, 0, 257, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode       (7, 6, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (7, 6, 0, 21);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (7, 6, 0, -300, -40, 130, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (7, 6, 0,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (7, 6, 0,1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (7, 6, 0, 255, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (8, 500, 0,0);
            // Script 8 opens with 500 as AddBase's second argument instead of 256 and passes 501
            // to its camera; scripts 9 to 12, 14 and 15 use both of these values as well.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (8, 1, 0, 501, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (8, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (8, 1, 0, 0);
            // The first of two position segments: (75 - 50) / 225 = 0.1111, (714 - 130) / 225 =
            // 2.5956, (566 - 790) / 225 = -0.9956.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (8, 1, 0, 50, 130, 790, 111.1111E-3f, 2.595556f, -995.5556E-3f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (8, 1, 0, 0, 0);
            // Scale has no key between 0 and 450, so its rates cover all 450 frames: (100 - 41) /
            // 450 = 0.1311, (0.2 - 11) / 450 = -0.024, (-10 + 39) / 450 = 0.0644.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (8, 1, 0, 41, 11, -39, 131.1111E-3f, -24E-3f, 64.44445E-3f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (8, 1, 0, 255, 0);

            // From 225 to 450: 25 / 225 = 0.1111, 386 / 225 = 1.7156, -556 / 225 = -2.4711.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (8, 1, 225, 75, 714, 566, 111.1111E-3f, 1.715556f, -2.471111f);
            // Position 100, 1100, 10 with scale 100, 0.2, -10 at frame 450 is the pose that
            // scripts 8, 10 and 11 end on and that scripts 12, 14 and 15 start from.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (8, 1, 450, 100, 1100, 10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (8, 1, 450,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (8, 1, 450, 100, 0.2f, -10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (8, 1, 450, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (8, 500);
            // The event's 474 comes after the last key at 450 and is below the 500 passed to
            // AddBase.
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode             (8, 4, 474, 5, 0, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (9, 500, 0,0);
            // Script 9 starts from script 8's frame-0 pose and scale but follows a 29-key position
            // path to frame 450.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (9, 1, 0, 501, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (9, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (9, 1, 0, 0);
            // (380 - 50) / 50 = 6.6, (237 - 130) / 50 = 2.14, (508 - 790) / 50 = -5.64 reach the
            // frame-50 key.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 0, 50, 130, 790, 6.6f, 2.14f, -5.64f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (9, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (9, 1, 0, 41, 11, -39, 131.1111E-3f, -24E-3f, 64.44445E-3f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (9, 1, 0, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 50, 380, 237, 508, 6.470588f, 2.147059f, -6.147059f);
            // The keys are unevenly spaced, so each rate uses its own gap; this gap to frame 100
            // is 16 frames, giving 31 / 16 = 1.9375, 35 / 16 = 2.1875 and -113 / 16 = -7.0625.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 84, 600, 310, 299, 1.9375f, 2.1875f, -7.0625f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 100, 631, 345, 186, -2.6f, 2.2f, -8.066667f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 115, 592, 378, 65, -3.571429f, 2.214286f, -8.857142f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 129, 542, 409, -59, -5.230769f, 2.230769f, -9.153846f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 142, 474, 438, -178, -7.5f, 2.375f, -8.375f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 150, 414, 457, -245, -6.555555f, 2.25f, -7.666667f);
            // An eight-frame gap to 194: -64 / 8 = -8, 18 / 8 = 2.25, -76 / 8 = -9.5.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 186, 178, 538, -521, -8, 2.25f, -9.5f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 194, 114, 556, -597, -12.66667f, 2, -7.333333f);
            // A three-frame gap to 200: -37 / 3 = -12.333, 8 / 3 = 2.667, 4 / 3 = 1.333.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 197, 76, 562, -619, -12.33333f, 2.666667f, 1.333333f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 200, 39, 570, -615, -7, 0.75f, 0.75f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 204, 11, 573, -612, -6.8f, 0.8f, 5);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 209, -23, 577, -587, -10, 0.8333333f, 10.16667f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 215, -83, 582, -526, -3.647059f, 2.294118f, 4);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 232, -145, 621, -458, -4.842105f, 2.315789f, 6.052631f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 251, -237, 665, -343, -2.108108f, 2.675676f, 6.162162f);
            // A twelve-frame gap to 300: -22 / 12 = -1.8333, 27 / 12 = 2.25, 90 / 12 = 7.5.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 288, -315, 764, -115, -1.833333f, 2.25f, 7.5f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 300, -337, 791, -25, 1.583333f, 1.916667f, 3.416667f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 312, -318, 814, 16, 3.263158f, 1.921053f, 2.157895f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 350, -194, 887, 98, 4.363636f, 1.909091f, 1.272727f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 361, -146, 908, 112, 4.24f, 2, 1.2f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 386, -40, 958, 142, 5.2f, 2, 0.4f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 391, -14, 968, 144, 5, 2, 0.5555556f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 400, 31, 986, 149, 2.3f, 2.2f, -0.8f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 410, 54, 1008, 141, 2.555556f, 2.222222f, -2.333333f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 419, 77, 1028, 120, 2.6f, 2.4f, -6.4f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 424, 90, 1040, 88, 384.6154E-3f, 2.307692f, -3.769231f);
            // The final key sits at 100, 1100, -10 with zero rates, where scripts 8, 10 and 11 end
            // at z = 10.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (9, 1, 450, 100, 1100, -10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (9, 1, 450,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (9, 1, 450, 100, 0.2f, -10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (9, 1, 450, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (9, 500);
            // Same event arguments as script 8.
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode             (9, 4, 474, 5, 0, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (10, 500, 0,0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (10, 1, 0, 501, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (10, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (10, 1, 0, 0);
            // Script 10 keeps the same position at frames 0 and 100 with zero rates, so the camera
            // holds still for the first 100 frames.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (10, 1, 0, 40, 130, 890, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (10, 1, 0, 0, 0);
            // Meanwhile scale z rises to the frame-100 key: (161 - (-39)) / 100 = 2 per frame.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (10, 1, 0, 41, 11, -39, 0, 0, 2);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (10, 1, 0, 255, 0);

            // Over 350 frames to 450: 60 / 350 = 0.1714, 970 / 350 = 2.7714, -880 / 350 = -2.5143.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (10, 1, 100, 40, 130, 890, 171.4286E-3f, 2.771429f, -2.514286f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (10, 1, 100, 0, 0);
            // Scale rates over the same 350 frames: 59 / 350 = 0.1686, -10.8 / 350 = -0.0309, -171
            // / 350 = -0.4886.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (10, 1, 100, 41, 11, 161, 168.5714E-3f, -30.85714E-3f, -488.5714E-3f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (10, 1, 100, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (10, 1, 450, 100, 1100, 10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (10, 1, 450, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (10, 1, 450, 100, 0.2f, -10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (10, 1, 450, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (10, 500);
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode             (10, 4, 474, 5, 0, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (11, 500, 0,0);

            // Script 11 starts at z = 40 and reaches 890 by frame 200, which gives the 850 / 200 =
            // 4.25 below; scale z goes from -449 to 161 at 610 / 200 = 3.05.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (11, 1, 0, 501, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (11, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (11, 1, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (11, 1, 0, 40, 130, 40, 0, 0, 4.25f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (11, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (11, 1, 0, 41, 11, -449, 0, 0, 3.05f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (11, 1, 0, 255, 0);

            // 136 frames to the frame-336 key: 32 / 136 = 0.2353, 572 / 136 = 4.2059, -376 / 136 =
            // -2.7647.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (11, 1, 200, 40, 130, 890, 235.2941E-3f, 4.205883f, -2.764706f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (11, 1, 200, 0, 0);
            // Scale has one segment to 450: 59 / 250 = 0.236, -10.8 / 250 = -0.0432, -171 / 250 =
            // -0.684.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (11, 1, 200, 41, 11, 161, 236E-3f, -43.2E-3f, -684E-3f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (11, 1, 200, 255, 0);

            // 114 frames to 450: 28 / 114 = 0.2456, 398 / 114 = 3.4912, -504 / 114 = -4.4211.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (11, 1, 336, 72, 702, 514, 245.614E-3f, 3.491228f, -4.421052f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (11, 1, 450, 100, 1100, 10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (11, 1, 450, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (11, 1, 450, 100, 0.2f, -10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (11, 1, 450, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (11, 500);
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode             (11, 4, 474, 5, 0, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (12, 500, 0,0);
            // Script 12 starts from the pose that scripts 8, 10 and 11 end on and moves toward 40,
            // 503, 753; script 15 repeats it argument for argument apart from the script id.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (12, 1, 0, 501, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (12, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (12, 1, 0, 0);
            // Position holds from 0 to 200 while scale grows: y (100.2 - 0.2) / 200 = 0.5 and z (0
            // - (-10)) / 200 = 0.05.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (12, 1, 0, 100, 1100, 10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (12, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (12, 1, 0, 100, 0.2f, -10, 0, 0.5f, 0.05f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (12, 1, 0, 255, 0);

            // A 250-frame segment: -60 / 250 = -0.24, -597 / 250 = -2.388, 743 / 250 = 2.972.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (12, 1, 200, 100, 1100, 10, -0.24f, -2.388f, 2.972f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (12, 1, 200, 0, 0);
            // -59 / 250 = -0.236, 10.8 / 250 = 0.0432, 31 / 250 = 0.124 carry scale to 41, 111,
            // 31.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (12, 1, 200, 100, 100.2f, 0, -0.236f, 43.20001E-3f, 0.124f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (12, 1, 200, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (12, 1, 450, 40, 503, 753, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (12, 1, 450, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (12, 1, 450, 41, 111, 31, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (12, 1, 450, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (12, 500);
            // This event passes 4 as its fourth argument where scripts 8 to 11 pass 5; scripts 14
            // and 15 also pass 4.
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode             (12, 4, 474, 4, 0, 0);

            // idObject is logo1
            Game1.m_gGameData.m_GraphicScript3D.AddBase                 (13, 256,        0,0);
            // Script 13 holds two model nodes, logo1 and logo2, both using 160 and both keyed at
            // frame 0.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (13, 1, 0,160,   0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (13, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame            (13, 1, 0,5);
            // logo1 slides x from 101 to -5 over 40 frames at -106 / 40 = -2.65 per frame, then
            // stops.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (13, 1, 0,101, 57, 71, -2.65f, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (13, 1, 0,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (13, 1, 0,1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (13, 1, 0,255, 0);

            // Only position gets a frame-40 key; the other channels keep their frame-0 values.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (13, 1, 40, -5, 57, 71, 0, 0, 0);

            // idObject is logo2
            Game1.m_gGameData.m_GraphicScript3D.AddBase                 (13, 256,        0,0);
            // logo2 stays at -80, 59, 22 with frame value 12.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (13, 2, 0,160,   0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysModel3DNode      (13, 2, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame            (13, 2, 0,12);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (13, 2, 0,-80, 59, 22, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (13, 2, 0,0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (13, 2, 0,1, 1, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (13, 2, 0,255, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                 (14, 500,        0,0);
            // Script 14 starts from the same pose as script 12 and ends with the same scale, but
            // it waits until 146 before moving and ends at -500, 503, 592.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode     (14, 1, 0,501,   0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode     (14, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame            (14, 1, 0,0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (14, 1, 0, 100, 1100, 10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (14, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (14, 1, 0, 100, 0.2f, -10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (14, 1, 0, 255, 0);

            // z alone moves: (137 - 10) / (200 - 146) = 127 / 54 = 2.3519 per frame.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (14, 1, 146, 100, 1100, 10, 0, 0, 2.351852f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (14, 1, 146, 0, 0);
            // Scale stays at 100, 0.2, -10 with zero rates at both 0 and 146, so it changes only
            // after frame 200.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (14, 1, 146, 100, 0.2f, -10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (14, 1, 146, 255, 0);

            // -600 / 250 = -2.4, -597 / 250 = -2.388, 455 / 250 = 1.82 to the frame-450 key.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (14, 1, 200, 100, 1100, 137, -2.4f, -2.388f, 1.82f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (14, 1, 200, 0, 0);
            // Scale rates to 450: -59 / 250 = -0.236, 110.8 / 250 = 0.4432, 41 / 250 = 0.164.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (14, 1, 200, 100, 0.2f, -10, -0.236f, 0.4432f, 0.164f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (14, 1, 200, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition         (14, 1, 450, -500, 503, 592, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation         (14, 1, 450, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale            (14, 1, 450, 41, 111, 31, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha            (14, 1, 450, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddBase                 (14, 500);
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode            (14, 4, 474, 4, 0, 0);

            // idObject is world
            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (15, 500, 0,0);
            // Script 15 repeats script 12 call for call under a different script id, so a change
            // meant for both has to be made in each.
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (15, 1, 0, 501, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysCamera3DNode      (15, 1, false);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysFrame             (15, 1, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (15, 1, 0, 100, 1100, 10, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (15, 1, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (15, 1, 0, 100, 0.2f, -10, 0, 0.5f, 0.05f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (15, 1, 0, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (15, 1, 200, 100, 1100, 10, -0.24f, -2.388f, 2.972f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (15, 1, 200, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (15, 1, 200, 100, 100.2f, 0, -0.236f, 43.20001E-3f, 0.124f);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (15, 1, 200, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddKeysPosition          (15, 1, 450, 40, 503, 753, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysRotation          (15, 1, 450, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysScale             (15, 1, 450, 41, 111, 31, 0, 0, 0);
            Game1.m_gGameData.m_GraphicScript3D.AddKeysAlpha             (15, 1, 450, 255, 0);

            Game1.m_gGameData.m_GraphicScript3D.AddBase                  (15, 500);
            // Same event arguments as scripts 12 and 14.
            Game1.m_gGameData.m_GraphicScript3D.AddEventNode             (15, 4, 474, 4, 0, 0);
        }
    }
}
