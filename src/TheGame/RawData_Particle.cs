/*
 * Registers built-in particle definitions in Game1.m_gGameData.m_Particles when constructed, so
 * that object must exist first. Each definition begins with an Add call that takes the id and ten
 * settings. Then come AddALPHA, AddSCALE, AddPOWER and AddGRAVITY calls, each passing the id, a
 * key index counting up from 0, a position that starts at 0 and rises with the index, and a value.
 * Optional AddFrameToList calls follow. Twelve ids are set up, 1 to 4 and 6 to 13; id 5 is not.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;


namespace TheGame
{
    public class RawData_Particle
    {
        public RawData_Particle()
        {
            //LOCKED PARTICLES...
            //Box
            Game1.m_gGameData.m_Particles.Add(1, 3, 30, 10, -1, 0, 0, 0, 180, 39, 0);
            // Every curve of every id starts with key 0 at position 0, and every gravity curve
            // starts at value 0.
            Game1.m_gGameData.m_Particles.AddALPHA(1, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(1, 1, 240, 0);

            Game1.m_gGameData.m_Particles.AddSCALE(1, 0, 0, 68);
            Game1.m_gGameData.m_Particles.AddSCALE(1, 1, 52, 40);
            Game1.m_gGameData.m_Particles.AddSCALE(1, 2, 240, 0);

            Game1.m_gGameData.m_Particles.AddPOWER(1, 0, 0, 161);
            Game1.m_gGameData.m_Particles.AddPOWER(1, 1, 278, 255);
            Game1.m_gGameData.m_Particles.AddGRAVITY(1, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(1, 1, 150, 0);

            // Id 1 lists a single frame, 40; ids 2, 3, 4, 9 and 10 make no AddFrameToList call at
            // all.
            Game1.m_gGameData.m_Particles.AddFrameToList(1, 40);

            // Id 2 holds alpha at 255 over its first two keys before dropping to 1, and both of
            // its scale keys are 255.
            Game1.m_gGameData.m_Particles.Add(2, 13, 7, 6, -1, 2, 4, 0, 20, 0, 0);
            Game1.m_gGameData.m_Particles.AddALPHA(2, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(2, 1, 50, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(2, 2, 150, 1);

            Game1.m_gGameData.m_Particles.AddSCALE(2, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddSCALE(2, 1, 100, 255);

            Game1.m_gGameData.m_Particles.AddPOWER(2, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddPOWER(2, 1, 150, 0);

            Game1.m_gGameData.m_Particles.AddGRAVITY(2, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(2, 1, 150, 0);

            // Ids 3, 4, 9 and 10 use identical numbers apart from the id, so changing one leaves
            // the others as they were.
            Game1.m_gGameData.m_Particles.Add(3, 3, 4, 40, 0, 0, 0, 0, 180, 0, 0);
            Game1.m_gGameData.m_Particles.AddALPHA(3, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(3, 1, 150, 0);

            Game1.m_gGameData.m_Particles.AddSCALE(3, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddSCALE(3, 1, 150, 0);

            Game1.m_gGameData.m_Particles.AddPOWER(3, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddPOWER(3, 1, 150, 0);

            Game1.m_gGameData.m_Particles.AddGRAVITY(3, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(3, 1, 150, 0);

            Game1.m_gGameData.m_Particles.Add(4, 3, 4, 40, 0, 0, 0, 0, 180, 0, 0);
            Game1.m_gGameData.m_Particles.AddALPHA(4, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(4, 1, 150, 0);

            Game1.m_gGameData.m_Particles.AddSCALE(4, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddSCALE(4, 1, 150, 0);

            Game1.m_gGameData.m_Particles.AddPOWER(4, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddPOWER(4, 1, 150, 0);

            Game1.m_gGameData.m_Particles.AddGRAVITY(4, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(4, 1, 150, 0);

            //Black Smoke
            Game1.m_gGameData.m_Particles.Add(6, 4, 32, 8, -8, 23, 0, 0, 90, 0, 0);
            // Id 6 has five alpha keys and five scale keys; its frame list holds 44 and 45.
            Game1.m_gGameData.m_Particles.AddALPHA(6, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(6, 1, 30, 174);
            Game1.m_gGameData.m_Particles.AddALPHA(6, 2, 72, 202);
            Game1.m_gGameData.m_Particles.AddALPHA(6, 3, 117, 22);
            Game1.m_gGameData.m_Particles.AddALPHA(6, 4, 240, -2);
            Game1.m_gGameData.m_Particles.AddSCALE(6, 0, 0, 18);
            Game1.m_gGameData.m_Particles.AddSCALE(6, 1, 28, 27);
            Game1.m_gGameData.m_Particles.AddSCALE(6, 2, 65, 27);
            Game1.m_gGameData.m_Particles.AddSCALE(6, 3, 118, 71);
            Game1.m_gGameData.m_Particles.AddSCALE(6, 4, 169, 3);
            Game1.m_gGameData.m_Particles.AddPOWER(6, 0, 0, 189);
            Game1.m_gGameData.m_Particles.AddPOWER (6, 1, 325, 64);
            Game1.m_gGameData.m_Particles.AddGRAVITY(6, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(6, 1, 43, -7);
            Game1.m_gGameData.m_Particles.AddGRAVITY(6, 2, 228, 99);
            Game1.m_gGameData.m_Particles.AddFrameToList(6, 44);
            Game1.m_gGameData.m_Particles.AddFrameToList(6, 45);

            //Splinters 
            Game1.m_gGameData.m_Particles.Add(7, 3, 4, 14, 0, 24, 0, 0, 180, 0, 0);
            // Id 7 lists three frames: 11, 19 and 20.
            Game1.m_gGameData.m_Particles.AddALPHA(7, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(7, 1, 258, 0);
            Game1.m_gGameData.m_Particles.AddSCALE(7, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddSCALE(7, 1, 200, 104);
            Game1.m_gGameData.m_Particles.AddSCALE(7, 2, 259, 1);
            Game1.m_gGameData.m_Particles.AddPOWER(7, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddPOWER(7, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(7, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(7, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddFrameToList(7, 11);
            Game1.m_gGameData.m_Particles.AddFrameToList(7, 19);
            Game1.m_gGameData.m_Particles.AddFrameToList(7, 20);

            //More splinters 
            Game1.m_gGameData.m_Particles.Add(8, 3, 2, 40, 0, 27, 0, 0, 180, 0, 0);
            // Id 8 makes five AddFrameToList calls, three of them for frame 45.
            Game1.m_gGameData.m_Particles.AddALPHA(8, 0, 0, 250);
            Game1.m_gGameData.m_Particles.AddALPHA(8, 1, 201, 194);
            Game1.m_gGameData.m_Particles.AddALPHA(8, 2, 262, 2);
            Game1.m_gGameData.m_Particles.AddSCALE(8, 0, 0, 63);
            Game1.m_gGameData.m_Particles.AddSCALE(8, 1, 38, 85);
            Game1.m_gGameData.m_Particles.AddSCALE(8, 2, 93, 41);
            Game1.m_gGameData.m_Particles.AddSCALE(8, 3, 241, 32);
            Game1.m_gGameData.m_Particles.AddSCALE(8, 4, 260, 0);
            Game1.m_gGameData.m_Particles.AddPOWER(8, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddPOWER(8, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(8, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(8, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddFrameToList(8, 14);
            Game1.m_gGameData.m_Particles.AddFrameToList(8, 15);
            Game1.m_gGameData.m_Particles.AddFrameToList(8, 45);
            Game1.m_gGameData.m_Particles.AddFrameToList(8, 45);
            Game1.m_gGameData.m_Particles.AddFrameToList(8, 45);
            
            //Torpedo
            Game1.m_gGameData.m_Particles.Add(9, 3, 4, 40, 0, 0, 0, 0, 180, 0, 0);
            // Same numbers as id 3.
            Game1.m_gGameData.m_Particles.AddALPHA(9, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(9, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddSCALE(9, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddSCALE(9, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddPOWER(9, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddPOWER(9, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(9, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(9, 1, 150, 0);

            //Orb
            Game1.m_gGameData.m_Particles.Add(10, 3, 4, 40, 0, 0, 0, 0, 180, 0, 0);
            // Same numbers as id 3.
            Game1.m_gGameData.m_Particles.AddALPHA(10, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(10, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddSCALE(10, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddSCALE(10, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddPOWER(10, 0, 0, 64);
            Game1.m_gGameData.m_Particles.AddPOWER(10, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(10, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(10, 1, 150, 0);
           
            //Yellow Sparks
            Game1.m_gGameData.m_Particles.Add(11, 10, 10, 10, -1, 5, 0, 0, 90, 48, 0);
            // Id 11 starts its alpha at -1 and reaches 255 only at its third key, while every
            // other id starts at 250 or 255.
            Game1.m_gGameData.m_Particles.AddALPHA(11, 0, 0, -1);
            Game1.m_gGameData.m_Particles.AddALPHA(11, 1, 39, 130);
            Game1.m_gGameData.m_Particles.AddALPHA(11, 2, 101, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(11, 3, 220, -3);
            Game1.m_gGameData.m_Particles.AddSCALE(11, 0, 0, 2);
            Game1.m_gGameData.m_Particles.AddSCALE(11, 1, 20, 53);
            Game1.m_gGameData.m_Particles.AddSCALE(11, 2, 163, 38);
            Game1.m_gGameData.m_Particles.AddSCALE(11, 3, 220, 0);
            // Ids 11 and 12 are the only ones with more than two power keys: four here and three
            // for id 12.
            Game1.m_gGameData.m_Particles.AddPOWER(11, 0, 0, 221);
            Game1.m_gGameData.m_Particles.AddPOWER(11, 1, 100, 182);
            Game1.m_gGameData.m_Particles.AddPOWER(11, 2, 132, 15);
            Game1.m_gGameData.m_Particles.AddPOWER(11, 3, 260, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(11, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(11, 1, 174, 4);
            Game1.m_gGameData.m_Particles.AddGRAVITY(11, 2, 270, 11);
            Game1.m_gGameData.m_Particles.AddFrameToList(11, 45);
            
            //Fire Sparks
            Game1.m_gGameData.m_Particles.Add(12, 3, 5, 20, -1, 5, 0, 0, 45, 0, 0);
            Game1.m_gGameData.m_Particles.AddALPHA(12, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(12, 1, 311, 186);
            Game1.m_gGameData.m_Particles.AddALPHA(12, 2, 318, 3);
            Game1.m_gGameData.m_Particles.AddSCALE(12, 0, 0, 6);
            Game1.m_gGameData.m_Particles.AddSCALE(12, 1, 81, 8);
            Game1.m_gGameData.m_Particles.AddSCALE(12, 2, 100, 65);
            Game1.m_gGameData.m_Particles.AddSCALE(12, 3, 118, 2);
            Game1.m_gGameData.m_Particles.AddPOWER(12, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddPOWER(12, 1, 101, 222);
            Game1.m_gGameData.m_Particles.AddPOWER(12, 2, 155, 1);
            // Id 12 has four gravity keys, more than any other id here.
            Game1.m_gGameData.m_Particles.AddGRAVITY(12, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(12, 1, 100, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(12, 2, 122, 6);
            Game1.m_gGameData.m_Particles.AddGRAVITY(12, 3, 194, 6);
            Game1.m_gGameData.m_Particles.AddFrameToList(12, 44);
            Game1.m_gGameData.m_Particles.AddFrameToList(12, 45);

            //Boss Explosion Rays
            Game1.m_gGameData.m_Particles.Add(13, 3, 21, 40, 0, 15, 0, 0, 180, 0, 0);
            // Id 13 shares the two-key alpha and gravity curves of ids 3, 4, 9 and 10. Its power
            // curve differs only in its first value, 184 rather than 64. It has its own four-key
            // scale curve and frame 44.
            Game1.m_gGameData.m_Particles.AddALPHA(13, 0, 0, 255);
            Game1.m_gGameData.m_Particles.AddALPHA(13, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddSCALE(13, 0, 0, 78);
            Game1.m_gGameData.m_Particles.AddSCALE(13, 1, 89, 34);
            Game1.m_gGameData.m_Particles.AddSCALE(13, 2, 144, 117);
            Game1.m_gGameData.m_Particles.AddSCALE(13, 3, 238, 1);
            Game1.m_gGameData.m_Particles.AddPOWER(13, 0, 0, 184);
            Game1.m_gGameData.m_Particles.AddPOWER(13, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(13, 0, 0, 0);
            Game1.m_gGameData.m_Particles.AddGRAVITY(13, 1, 150, 0);
            Game1.m_gGameData.m_Particles.AddFrameToList(13, 44);

        }
    }
}
