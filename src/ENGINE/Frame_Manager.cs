/*
 * Keeps the frame table for sprites. Each FrameData records a rectangle on a numbered page, an
 * offset that places that rectangle relative to a position, and two flags. The inline initializer
 * builds most of the table and fixes its length. Add can later overwrite any slot within that
 * length with a freshly built FrameData and then calls UpdateSize on it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ENGINE
{
    /// <summary>
    /// The table mixes real rectangles with long runs of null slots and many copies of one 3 by 3
    /// rectangle that has page value 1 and offsets -1. Both kinds still take up ids, so every later
    /// entry keeps its fixed index. The eighth constructor argument is false in every entry. The
    /// ninth is true only in the six entries whose page value is 52. One entry does not centre:
    /// left 3, right 190 with an x offset of 0, so its position lines up with the rectangle's left
    /// side instead of its middle.
    /// </summary>
    public class Frame_Manager : ENGINE. GD_Manager
    {
        /// <summary>
        /// Sized by the inline table, so valid frame ids run 0 to its last entry; null slots are
        /// unused ids and callers must check before use. Slot 0 is always null in this table.
        /// Constructor arguments here follow Add's order: top, bottom, left, right, page id, x
        /// offset, y offset, left flag, flippable flag. Offsets are usually about minus half the size, so a
        /// 103 by 69 rectangle carries offsets near -51 and -34 to centre the sprite on its
        /// position.
        /// </summary>
        public FrameData[] m_Frames = new FrameData[]
        {
            null , new FrameData( 135 , 204 ,  407 ,  476 , 28 ,  -34 ,  -34, false, false ) , new FrameData( 237 , 272 ,  203 ,  238 , 28 ,  -17 ,  -17, false, false ) ,
            new FrameData( 4 , 41 ,  177 ,  248 , 2 ,  -35 ,  -18, false, false )         , new FrameData( 33 , 136 ,  67 ,  170  ,  28 ,  -51 ,  -51, false, false ) ,
            new FrameData( 0 , 102 , 203 ,  272  ,  28 ,  -34 ,   -51, false, false )   , new FrameData (0 ,102 , 407 ,  442 , 28 ,   -17 ,  -51 , false, false )  , new FrameData( 165 , 249 ,  5 ,  90  ,  9 ,  -42 ,  -42, false, false ) ,
            new FrameData( 2 , 41 ,  126 ,  166  ,  9 ,  -20 ,  -19, false, false ) ,      new FrameData( 4 , 53 ,  4 ,  53  ,  11 ,  -30 ,  -27, false, false ) ,
            new FrameData( 120 , 156 ,  52 ,  88  ,  11 ,  -18 ,  -18, false, false ) ,     new FrameData( 120 , 156 ,  12 ,  48  ,  11 ,  -18 ,  -18, false, false ) ,       new FrameData( 1 , 114 ,  91 ,  203  ,  7 ,  -56 ,  -56, false, false ) ,
            new FrameData( 0 , 32 ,  0 ,  32  ,  9 ,  -16 ,  -16, false, false ) ,                new FrameData( 0 , 29 ,  63 ,  90  ,  9 ,  -13 ,  -14, false, false )         ,      new FrameData( 0 , 29 ,  127 ,  160  ,  9 ,  -16 ,  -14, false, false )  ,
            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false )  ,            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,
            new FrameData( 237 , 340 ,  339 ,  408  ,  28 ,  -34 ,  -51 , false, false )   , new FrameData( 159 , 195 ,  12 ,  48  ,  11 ,  -18 ,  -18, false, false ) ,
            new FrameData( 80 , 116 ,  52 ,  88  ,  11 ,  -18 ,  -18, false, false )   ,    new FrameData( 373 , 442 ,  271 ,  374  ,  28 ,  -51 ,  -34, false, false ) ,
            new FrameData( 373 , 442 ,  407 ,  510  ,  28 ,  -51 ,  -34, false, false ) ,   new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false )  ,
            new FrameData( 169 , 272 ,  0 ,  68  ,  28 ,  -34 ,  -51, false, false )  ,      new FrameData( 50 , 106 ,  3 ,  224  ,  9 ,  -110 ,  -28, false, false )  ,
            new FrameData( 111 , 158 ,  2 ,  191  ,  9 ,  -94 ,  -23, false, false ) ,       new FrameData( 414 , 506 ,  225 ,  293  ,  7 ,  -34 ,  -46, false, false ) ,
            new FrameData( 415 , 507 ,  381 ,  449  ,  7 ,  -34 ,  -46, false, false ) ,     new FrameData( 414 , 506 ,  301 ,  369  ,  7 ,  -34 ,  -46, false, false )  ,      new FrameData( 3 , 229 ,  4 ,  305  ,  61 ,  -150 ,  -113, false, false ) ,
            new FrameData( 0 , 68 ,  0 ,  34  ,  28 ,  -17 ,  -34, false, false ) ,       new FrameData( 135 , 204 ,  203 ,  272  ,  28 ,  -34 ,  -34, false, false ) ,
            new FrameData( 169 , 272 ,  101 ,  170  ,  28 ,  -34 ,  -51 , false, false )  , new FrameData( 239 , 465 ,  4 ,  305  ,  61 ,  -150 ,  -113 , false, false ) ,
            new FrameData( 470 , 696 ,  5 ,  306  ,  61 ,  -150 ,  -113, false, false )  , new FrameData( 704 , 930 ,  6 ,  307  ,  61 ,  -150 ,  -113, false, false ) ,
            new FrameData( 3 , 229 ,  315 ,  616  ,  61 ,  -150 ,  -113, false, false ) ,   new FrameData( 239 , 465 ,  315 ,  616  ,  61 ,  -150 ,  -113, false, false ) ,
            new FrameData( 257 , 368 ,  3 ,  173  ,  27 ,  -85 ,  -55, false, false ) ,   new FrameData( 4 , 220 ,  0 ,  379  ,  27 ,  -189 ,  -108, false, false ) ,
            new FrameData( 470 , 696 ,  315 ,  616  ,  61 ,  -150 ,  -113, false, false ) ,    new FrameData( 704 , 930 ,  318 ,  619  ,  61 ,  -150 ,  -113, false, false ) ,
            new FrameData( 436 , 508 ,  6 ,  352  ,  27 ,  -173 ,  -36, false, false ) ,    new FrameData( 1 , 114 ,  91 ,  203  ,  7 ,  -56 ,  -56 , false, false )  ,
            new FrameData( 3 , 66 ,  212 ,  276  ,  7 ,  -32 ,  -31, false, false ) ,        new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false )  ,
            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,               new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,
            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1 , false, false )  ,           new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1 , false, false )  ,
            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,               new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,
            new FrameData( 391 , 509 ,  4 ,  99  ,  7 ,  -47 ,  -59, false, false ) ,
            new FrameData( 391 , 509 ,  4 ,  99  ,  7 ,  -47 ,  -59, false, false ) ,       new FrameData( 462 , 505 ,  214 ,  248  ,  7 ,  -17 ,  -21, false, false ) ,
            new FrameData( 462 , 505 ,  253 ,  287  ,  7 ,  -17 ,  -21, false, false ) ,    new FrameData( 462 , 505 ,  291 ,  322  ,  7 ,  -15 ,  -21, false, false ) ,
            new FrameData(138 , 241 ,  245 ,  344  ,  7 ,  -49 ,  -51, false, false ) ,      new FrameData( 1 , 44 ,  0 ,  43  ,  7 ,  -21 ,  -21, false, false )  ,
            new FrameData( 0 , 23 ,  45 ,  88  ,  7 ,  -21 ,  -11, false, false ) ,          new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false )  ,
            new FrameData( 198 , 296 ,  219 ,  320  ,  77 ,  -50 ,  -49, false, false ) ,     new FrameData( 301 , 503 ,  36 ,  478  ,  77 ,  -221 ,  -101, false, false ) ,
            new FrameData( 2 , 180 ,  3 ,  421  ,  49 ,  -209 ,  -89 , false, false )  , new FrameData( 4 , 97 ,  5 ,  380  ,  6 ,  -187 ,  -46 , false, false )  ,
            new FrameData( 128 , 222 ,  4 ,  249  ,  6 ,  -122 ,  -47, false, false ) ,    new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,
            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,               new FrameData( 368 , 509 ,  107 ,  202  ,  7 ,  -47 ,  -70, false, false ) ,
            new FrameData( 3 , 22 ,  3 ,  22  ,  52 ,  -9 ,  -9 , false, true )  ,      new FrameData( 3 , 22 ,  27 ,  46  ,  52 ,  -9 ,  -9, false, true ) ,
            new FrameData( 26 , 45 ,  3 ,  22  ,  52 ,  -9 ,  -9, false, true ) ,        new FrameData( 26 , 45 ,  27 ,  46  ,  52 ,  -9 ,  -9, false, true ) ,
            new FrameData( 48 , 70 ,  23 ,  83  ,  52 ,  -30 ,  -11, false, true ) ,          new FrameData( 52 , 112 ,  0 ,  22  ,  52 ,  -11 ,  -30, false, true ) ,
            new FrameData( 2 , 251 ,  3 ,  242  ,  59 ,  -119 ,  -124, false, false ) ,      new FrameData( 4 , 230 ,  624 ,  925  ,  61 ,  -150 ,  -113 , false, false ) ,
            new FrameData( 237 , 463 ,  627 ,  928  ,  61 ,  -150 ,  -113, false, false ) ,   new FrameData( 474 , 675 ,  630 ,  931  ,  61 ,  -150 ,  -100, false, false ) ,
            new FrameData( 684 , 833 ,  629 ,  881  ,  61 ,  -126 ,  -74, false, false ) ,    new FrameData( 852 , 1007 ,  647 ,  884  ,  61 ,  -118 ,  -77, false, false ) ,
            new FrameData( 5 , 132 ,  8 ,  265  ,  62 ,  -128 ,  -63, false, false ) ,        new FrameData( 151 , 407 ,  11 ,  317  ,  62 ,  -153 ,  -128, false, false ) ,
            new FrameData( 432 , 688 ,  12 ,  318  ,  62 ,  -153 ,  -128, false, false ) ,   new FrameData( 705 , 961 ,  17 ,  323  ,  62 ,  -153 ,  -128, false, false ) ,
            new FrameData( 22 , 278 ,  354 ,  660  ,  62 ,  -153 ,  -128, false, false )  , new FrameData( 0 , 767 ,  0 ,  1023  ,  55 ,  -511 ,  -383, false, false ) ,
            new FrameData( 322 , 578 ,  358 ,  664  ,  62 ,  -153 ,  -128, false, false ) ,  new FrameData( 10 , 96 ,  692 ,  1010  ,  62 ,  -159 ,  -43, false, false ) ,
            new FrameData( 603 , 816 ,  349 ,  716  ,  62 ,  -183 ,  -106, false, false ) ,  new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,
            new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,             new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,
            new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,             new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,
            new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,             new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,
            new FrameData( 0 , 32 ,  0 ,  32  ,  1 ,  -16 ,  -16, false, false ) ,             null  , null ,  null , null , null , null , null , null , null , null , null , null ,
            null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null ,
            null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null ,
            new FrameData( 0 , 41 ,  0 ,  42  ,  9 ,  -21 ,  -20, false, false ) ,             new FrameData( 1 , 42 ,  44 ,  84  ,  9 ,  -20 ,  -20, false, false ) ,
            new FrameData( 0 , 44 ,  84 ,  125  ,  9 ,  -20 ,  -22, false, false ) ,           null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null ,
            new FrameData( 176 , 211 ,  353 ,  509  ,  77 ,  -78 ,  -17, false, false ) ,       new FrameData( 224 , 282 ,  430 ,  467  ,  77 ,  -18 ,  -29, false, false )  ,
            new FrameData( 0 , 48 ,  0 ,  48  ,  54 ,  -24 ,  -24, false, false ) ,             new FrameData( 0 , 48 ,  48 ,  96  ,  54 ,  -24 ,  -24, false, false ) ,           new FrameData( 0 , 48 ,  96 ,  144  ,  54 ,  -24 ,  -24, false, false ) ,
            new FrameData( 0 , 48 ,  192 ,  240  ,  54 ,  -24 ,  -24, false, false ) ,           new FrameData( 48 , 96 ,  0 ,  48  ,  54 ,  -24 ,  -24, false, false ) ,            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false )  ,
            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,             null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null ,
            null , null , null , null , new FrameData( 0 , 48 ,  0 ,  48  ,  76 ,  -24 ,  -24, false, false ) , new FrameData( 0 , 48 ,  48 ,  96  ,  76 ,  -24 ,  -24, false, false ) ,
            new FrameData( 0 , 48 ,  96 ,  144  ,  76 ,  -24 ,  -24, false, false ) ,            new FrameData( 0 , 48 ,  144 ,  192  ,  76 ,  -24 ,  -24, false, false ) ,           new FrameData( 0 , 48 ,  192 ,  240  ,  76 ,  -24 ,  -24, false, false ) ,
            new FrameData( 48 , 96 ,  0 ,  48  ,  76 ,  -24 ,  -24, false, false ) ,             new FrameData( 48 , 96 ,  48 ,  96  ,  76 ,  -24 ,  -24, false, false ) ,           new FrameData( 48 , 96 ,  96 ,  144  ,  76 ,  -24 ,  -24, false, false ) ,
            new FrameData( 48 , 96 ,  144 ,  192  ,  76 ,  -24 ,  -24, false, false ) ,          new FrameData( 48 , 96 ,  192 ,  240  ,  76 ,  -24 ,  -24, false, false ) ,           new FrameData( 96 , 144 ,  0 ,  48  ,  76 ,  -24 ,  -24, false, false ) ,
            new FrameData( 96 , 144 ,  48 ,  96  ,  76 ,  -24 ,  -24, false, false ) ,           new FrameData( 96 , 144 ,  96 ,  144  ,  76 ,  -24 ,  -24, false, false ) ,           new FrameData( 28 , 95 ,  17 ,  366  ,  77 ,  -174 ,  -33, false, false ) ,
            null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , null , new FrameData( 112 , 128 ,  112 ,  160  ,  49 ,  -24 ,  -8, false, false ) ,  new FrameData( 160 , 165 ,  3 ,  190  ,  43 ,  0 ,  -2, false, false ) ,
            new FrameData( 0 , 16 ,  112 ,  144  ,  1 ,  -16 ,  -8, false, false ) ,        new FrameData( 0 , 16 ,  112 ,  160  ,  1 ,  -24 ,  -8, false, false ) ,           new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false ) ,
            new FrameData( 0 , 3 ,  0 ,  3  ,  1 ,  -1 ,  -1, false, false )};

        /// <summary>
        /// In C#, field initializers run before the constructor body. The inline table therefore
        /// already exists when EmptyAll is called here.
        /// </summary>
        public Frame_Manager()
        {
            EmptyAll();
        }

        /// <summary>
        /// The body is empty, so this manager's frames come only from the inline table and from Add
        /// calls.
        /// </summary>
        public override void Load_RawData()
        {
        }

        /// <summary>
        /// Replaces any existing entry at id outright; id must be within the table's size or an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public void Add( int id, int _Top, int _Bottom, int _Left, int _Right, int _PageId, int _xOff, int _yOff, bool _IsLeft, bool _CanBeFlipped )
        {
            // The slot gets a new object instead of editing the old one. Any earlier FrameData at
            // this id drops out of the table, but code still holding that old reference keeps its
            // old values.
            m_Frames[id] = new ENGINE.FrameData();

            // The extents are Bottom minus Top and Right minus Left. For example, the table entry
            // with top 0, bottom 767, left 0, right 1023 spans 767 by 1023, and its offsets -383
            // and -511 are just under half of each.
            m_Frames[id].m_Top      = _Top;
            m_Frames[id].m_Bottom   = _Bottom;
            m_Frames[id].m_Left     = _Left; 
            m_Frames[id].m_Right    = _Right; 

            // The page id is stored exactly as given; Add does not check it against anything.
            m_Frames[id].m_PageId  = _PageId;

            // Offsets are stored separately from the edges and are not derived from them. A caller
            // that passes a new rectangle must work out matching offsets; a 48 by 48 cell, for
            // example, takes -24 and -24, as in the table.
            m_Frames[id].m_XOffSet   = _xOff;
            m_Frames[id].m_YOffSet   = _yOff;

            // Both flags are only stored here; nothing in this class reads them.
            m_Frames[id].m_bIsLeft = _IsLeft;
            m_Frames[id].m_bCanBeFlipped = _CanBeFlipped;


            // UpdateSize is called last, after every field has been written, so anything it
            // computes sees this call's values. Moved above the assignments, it would run on the
            // fields as the parameterless constructor left them.
            m_Frames[id].UpdateSize();
        }
    }
}
