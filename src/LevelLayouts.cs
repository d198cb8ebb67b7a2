/*
 * Builds the playfield for the current level. loadLevels empties the level's lists, resets the
 * completion and failure state and sets the caption. It then fills the lists by calling the add
 * helpers with hard-coded sizes and positions for each LevelNumber. AddCircle and AddBlackCircle
 * put sprites into LevelCircles and LevelBlackCircles. AddCircle hands back its circle so
 * AddBullet or AddRotatingBullets can attach bullets, which live in separate lists and are tied to
 * their circle by their index there. Because those indices come from list counts, the clear at the
 * start and the call order in each case decide which bullets belong to which circle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blek
{
    public partial class Level : Microsoft.Xna.Framework.DrawableGameComponent
    {
        // load text, teleport, black-color collision, .... of the current level
        void loadLevels()
        {
            // Every list is emptied before the switch refills it. Without this, the previous
            // level's circles, bullets and teleports would stay on the field, and the bullet
            // indices that AddBullet and AddRotatingBullets take from list counts would not start
            // at zero.
            LevelCircles.Clear();
            LevelBlackCircles.Clear();
            LevelBullets.Clear();
            LevelRotatingBullets.Clear();
            // LevelTeleport and LevelTeleportCircles are cleared together because AddTeleport
            // fills them in step, and a level without a teleport must leave both empty.
            LevelTeleport.Clear();
            LevelTeleportCircles.Clear();

            // These fields are reset so a freshly loaded level, including a replay of the same
            // one, starts neither completed nor failed, whatever the last attempt left in them.
            LevelCompleated = false;
            levelcompletedCounter = 0;
            BlackCollision = false;
            levelFailedCounter = 0;

            // The default caption is the enum's numeric value plus one, so a value of 4 gives
            // "Level 5". A case that assigns its own text replaces this; every other case keeps
            // it.
            LevelTextString = "Level " + ((int)currentLevel + 1);

            // The switch has no default case, so a LevelNumber not listed here leaves every list
            // empty and the caption at its default.
            switch (currentLevel)
            {
                case LevelNumber.Level01:
                    LevelTextString = "Touch every circle";
                    // Each target is placed with AddCircle(texture, size, x, y), where x and y
                    // become the sprite's position and size becomes both sides of its frame. The
                    // size is passed separately from the texture, and nothing here checks that the
                    // two agree.
                    AddCircle(CircleBabyBlue50, 50, 345, 215);
                    break;
                case LevelNumber.Level02:
                    AddCircle(CircleBabyBlue50, 50, 295, 215);
                    AddCircle(CircleBabyBlue35, 35, 552, 222);
                    break;
                case LevelNumber.Level03:
                    AddCircle(CirclePurple50, 50, 245, 105);
                    AddCircle(CirclePurple50, 50, 445, 105);
                    AddCircle(CircleRed35, 35, 652, 112);
                    break;
                case LevelNumber.Level04:
                    LevelTextString = "Any direction";
                    AddCircle(CircleBabyBlue60, 60, 370, 150);
                    AddCircle(CircleOrange50, 50, 375, 325);
                    break;
                case LevelNumber.Level05:
                    AddCircle(CircleRed35, 35, 172, 122);
                    AddCircle(CircleBabyBlue50, 50, 285, 205);
                    AddCircle(CirclePurple35, 35, 412, 302);
                    break;
                case LevelNumber.Level06:
                    LevelTextString = "The sides send it back";
                    AddCircle(CircleBabyBlue50, 50, 285, 85);
                    AddCircle(CircleOrange35, 35, 642, 162);
                    AddCircle(CircleBabyBlue50, 50, 545, 225);
                    AddCircle(CircleRed50, 50, 145, 305);
                    break;
                case LevelNumber.Level07:
                    AddCircle(CirclePurple50, 50, 485, 145);
                    AddCircle(CircleBabyBlue35, 35, 92, 272);
                    AddCircle(CircleRed50, 50, 185, 355);
                    break;
                case LevelNumber.Level08:
                    AddCircle(CircleRed20, 20, 240, 350);
                    AddCircle(CircleOrange35, 35, 382, 342);
                    AddCircle(CircleBabyBlue60, 60, 520, 330);
                    AddCircle(CirclePurple70, 70, 665, 325);
                    break;
                case LevelNumber.Level09:
                    AddCircle(CircleBabyBlue35, 35, 168, 372);
                    AddCircle(CircleRed50, 50, 305, 275);
                    AddCircle(CircleOrange50, 50, 465, 175);
                    AddCircle(CircleBabyBlue20, 20, 640, 90);
                    break;
                case LevelNumber.Level10:
                    AddCircle(CirclePurple35, 35, 278, 60);
                    AddCircle(CircleBabyBlue70, 70, 485, 105);
                    AddCircle(CircleRed35, 35, 728, 185);
                    AddCircle(CircleOrange50, 50, 540, 252);
                    AddCircle(CircleBabyBlue90, 90, 205, 320);
                    break;
                case LevelNumber.Level11:
                    LevelTextString = "Never touch black";
                    AddCircle(CircleBabyBlue50, 50, 295, 215);
                    AddCircle(CircleOrange50, 50, 545, 215);
                    // Black circles go only into LevelBlackCircles, never LevelCircles.
                    // AddBlackCircle returns nothing, so no bullet can be attached to one.
                    AddBlackCircle(CircleBlack50, 50, 425, 155);
                    AddBlackCircle(CircleBlack35, 35, 172, 278);
                    break;
                case LevelNumber.Level12:
                    AddCircle(CircleBabyBlue50, 50, 165, 115);
                    AddCircle(CircleRed35, 35, 292, 212);
                    AddCircle(CirclePurple50, 50, 405, 295);
                    AddBlackCircle(CircleBlack70, 70, 271, 87);
                    AddBlackCircle(CircleBlack35, 35, 306, 310);
                    break;
                case LevelNumber.Level13:
                    AddCircle(CircleBabyBlue50, 50, 285, 85);
                    AddCircle(CircleOrange35, 35, 642, 162);
                    AddCircle(CircleBabyBlue50, 50, 545, 225);
                    AddCircle(CircleRed50, 50, 245, 285);
                    AddBlackCircle(CircleBlack80, 80, 650, 253);
                    AddBlackCircle(CircleBlack25, 25, 498, 98);
                    break;
                case LevelNumber.Level14:
                    AddCircle(CircleRed35, 35, 192, 132);
                    AddCircle(CircleBabyBlue60, 60, 180, 250);
                    AddCircle(CirclePurple35, 35, 192, 392);
                    AddBlackCircle(CircleBlack100, 100, 250, 230);
                    AddBlackCircle(CircleBlack50, 50, 125, 125);
                    break;
                case LevelNumber.Level15:
                    LevelTextString = "Through the gap";
                    AddCircle(CircleRed35, 35, 332, 222);
                    AddCircle(CircleBabyBlue35, 35, 582, 222);
                    // Both black circles sit at x 445, one at y 170 and one at y 260, each 50
                    // tall. Their frames therefore leave a 40-pixel gap between y 220 and y 260.
                    AddBlackCircle(CircleBlack50, 50, 445, 170);
                    AddBlackCircle(CircleBlack50, 50, 445, 260);
                    break;
                case LevelNumber.Level16:
                    AddCircle(CircleOrange35, 35, 192, 358);
                    AddCircle(CircleBabyBlue50, 50, 345, 250);
                    AddCircle(CirclePurple35, 35, 512, 158);
                    AddBlackCircle(CircleBlack25, 25, 312, 352);
                    AddBlackCircle(CircleBlack15, 15, 412, 192);
                    AddBlackCircle(CircleBlack80, 80, 645, 130);
                    break;
                case LevelNumber.Level17:
                    AddCircle(CircleRed50, 50, 485, 145);
                    AddCircle(CircleBabyBlue35, 35, 92, 272);
                    AddCircle(CircleOrange50, 50, 185, 355);
                    AddBlackCircle(CircleBlack70, 70, 275, 125);
                    AddBlackCircle(CircleBlack50, 50, 35, 370);
                    AddBlackCircle(CircleBlack35, 35, 292, 348);
                    break;
                case LevelNumber.Level18:
                    AddCircle(CirclePurple50, 50, 285, 365);
                    AddCircle(CircleRed35, 35, 692, 292);
                    AddCircle(CircleBabyBlue70, 70, 535, 215);
                    AddCircle(CircleOrange35, 35, 252, 172);
                    AddBlackCircle(CircleBlack100, 100, 670, 145);
                    AddBlackCircle(CircleBlack15, 15, 552, 358);
                    AddBlackCircle(CircleBlack50, 50, 395, 245);
                    break;
                case LevelNumber.Level19:
                    LevelTextString = "Some circles shoot";
                    // AddCircle runs first and returns the circle, which AddBullet then marks.
                    // Because LevelBullets was just cleared, this bullet gets index 0.
                    AddBullet(AddCircle(CircleOrange50, 50, 385, 265), CircleOrange10);
                    AddCircle(CircleBabyBlue35, 35, 242, 272);
                    break;
                case LevelNumber.Level20:
                    // Two shooting circles share one level. The red one's bullet gets LevelBullets
                    // index 0 and the baby blue one's, added below, gets index 1, in call order.
                    AddBullet(AddCircle(CircleRed35, 35, 272, 312), CircleRed10);
                    AddCircle(CircleRed50, 50, 134, 304);
                    AddBullet(AddCircle(CircleBabyBlue50, 50, 505, 225), CircleBabyBlue10);
                    AddCircle(CircleBabyBlue35, 35, 352, 232);
                    break;
                case LevelNumber.Level21:
                    AddBullet(AddCircle(CirclePurple50, 50, 465, 185), CirclePurple10);
                    AddCircle(CirclePurple35, 35, 352, 192);
                    AddCircle(CircleOrange35, 35, 272, 192);
                    break;
                case LevelNumber.Level22:
                    AddBullet(AddCircle(CircleBabyBlue60, 60, 620, 340), CircleBabyBlue10);
                    AddCircle(CircleRed35, 35, 492, 352);
                    AddBullet(AddCircle(CircleOrange50, 50, 465, 225), CircleOrange10);
                    AddCircle(CircleBabyBlue35, 35, 352, 232);
                    AddBlackCircle(CircleBlack50, 50, 605, 245);
                    break;
                case LevelNumber.Level23:
                    AddBullet(AddCircle(CircleRed70, 70, 315, 200), CircleRed10);
                    AddCircle(CircleBabyBlue20, 20, 250, 225);
                    AddCircle(CirclePurple35, 35, 162, 218);
                    AddCircle(CircleBabyBlue50, 50, 745, 105);
                    break;
                case LevelNumber.Level24:
                    AddBullet(AddCircle(CircleOrange50, 50, 409, 305), CircleOrange10);
                    AddCircle(CircleBabyBlue50, 50, 249, 305);
                    AddBullet(AddCircle(CirclePurple50, 50, 439, 155), CirclePurple10);
                    AddCircle(CircleRed35, 35, 326, 162);
                    AddBlackCircle(CircleBlack35, 35, 374, 222);
                    break;
                case LevelNumber.Level25:
                    AddBullet(AddCircle(CircleBabyBlue50, 50, 345, 325), CircleBabyBlue10);
                    AddCircle(CircleBabyBlue35, 35, 172, 332);
                    AddBullet(AddCircle(CircleRed50, 50, 695, 225), CircleRed10);
                    AddCircle(CircleOrange35, 35, 452, 232);
                    AddBlackCircle(CircleBlack70, 70, 510, 335);
                    break;
                case LevelNumber.Level26:
                    // The black circle between two AddCircle calls goes to its own list, so it
                    // shifts no index in LevelCircles or in either bullet list.
                    AddBullet(AddCircle(CirclePurple60, 60, 340, 140), CirclePurple10);
                    AddCircle(CircleBabyBlue35, 35, 152, 152);
                    AddBullet(AddCircle(CircleOrange35, 35, 602, 252), CircleOrange10);
                    AddBlackCircle(CircleBlack50, 50, 470, 135);
                    AddCircle(CircleRed35, 35, 452, 252);
                    break;
                case LevelNumber.Level27:
                    AddBullet(AddCircle(CircleRed50, 50, 575, 335), CircleRed10);
                    AddCircle(CircleBabyBlue50, 50, 425, 335);
                    AddBullet(AddCircle(CircleBabyBlue35, 35, 382, 222), CircleBabyBlue10);
                    AddCircle(CirclePurple35, 35, 282, 222);
                    AddBlackCircle(CircleBlack25, 25, 528, 258);
                    AddBlackCircle(CircleBlack80, 80, 235, 205);
                    break;
                case LevelNumber.Level28:
                    // With three plain bullets, the orange, baby blue and purple circles hold
                    // LevelBullets indices 0, 1 and 2 in that order.
                    AddBullet(AddCircle(CircleOrange50, 50, 265, 185), CircleOrange10);
                    AddCircle(CircleRed35, 35, 152, 192);
                    AddBullet(AddCircle(CircleBabyBlue50, 50, 475, 150), CircleBabyBlue10);
                    AddCircle(CirclePurple35, 35, 252, 158);
                    AddBullet(AddCircle(CirclePurple50, 50, 425, 45), CirclePurple10);
                    AddCircle(CircleOrange35, 35, 272, 52);
                    AddBlackCircle(CircleBlack50, 50, 725, 155);
                    break;
                case LevelNumber.Level29:
                    LevelTextString = "Some bullets turn";
                    // With a count of 8 the ring's bullets start at i * 360 / 8 degrees: 0, 45, 90
                    // and so on up to 315, all with a radius of 40. The two booleans are nonStop
                    // and quarter, both false here.
                    AddRotatingBullets(AddCircle(CirclePurple50, 50, 345, 215), CirclePurple10, 8, 40, false, false);
                    AddCircle(CircleBabyBlue70, 70, 335, 110);
                    AddCircle(CircleBabyBlue70, 70, 335, 300);
                    break;
                case LevelNumber.Level30:
                    AddRotatingBullets(AddCircle(CircleRed50, 50, 295, 365), CircleRed10, 8, 40, false, false);
                    // The second rotating circle takes LevelRotatingBullets indices 8 to 15, after
                    // the eight from the line above at 0 to 7. Its radius is 45 rather than 40.
                    AddRotatingBullets(AddCircle(CirclePurple60, 60, 300, 265), CirclePurple10, 8, 45, false, false);
                    AddCircle(CircleBabyBlue70, 70, 200, 260);
                    AddCircle(CircleBabyBlue70, 70, 390, 230);
                    break;
                case LevelNumber.Level31:
                    AddRotatingBullets(AddCircle(CircleOrange50, 50, 335, 95), CircleOrange10, 8, 40, false, false);
                    AddCircle(CircleBabyBlue60, 60, 330, 180);
                    AddRotatingBullets(AddCircle(CircleBabyBlue50, 50, 445, 245), CircleBabyBlue10, 8, 40, false, false);
                    AddCircle(CircleRed70, 70, 415, 330);
                    AddCircle(CirclePurple35, 35, 692, 172);
                    break;
                case LevelNumber.Level32:
                    AddRotatingBullets(AddCircle(CirclePurple50, 50, 265, 175), CirclePurple10, 8, 40, false, false);
                    AddCircle(CirclePurple70, 70, 345, 125);
                    AddCircle(CircleBabyBlue60, 60, 190, 240);
                    AddBlackCircle(CircleBlack50, 50, 505, 195);
                    AddCircle(CircleRed35, 35, 592, 302);
                    break;
                case LevelNumber.Level33:
                    LevelTextString = "They never stop";
                    // These are the same positions as level 29 in other colours, with nonStop now
                    // true and quarter still false.
                    AddRotatingBullets(AddCircle(CircleBabyBlue50, 50, 345, 215), CircleBabyBlue10, 8, 40, true, false);
                    AddCircle(CircleRed70, 70, 335, 110);
                    AddCircle(CircleRed70, 70, 335, 300);
                    break;
                case LevelNumber.Level34:
                    AddRotatingBullets(AddCircle(CircleOrange50, 50, 485, 330), CircleOrange10, 8, 40, true, false);
                    AddCircle(CirclePurple70, 70, 455, 410);
                    AddRotatingBullets(AddCircle(CircleRed50, 50, 245, 240), CircleRed10, 8, 40, true, false);
                    AddCircle(CircleBabyBlue90, 90, 255, 120);
                    break;
                case LevelNumber.Level35:
                    // Both rings use a radius of 45 with nonStop true. The purple ring holds
                    // indices 0 to 7 and the baby blue ring 8 to 15.
                    AddRotatingBullets(AddCircle(CirclePurple60, 60, 340, 100), CirclePurple10, 8, 45, true, false);
                    AddRotatingBullets(AddCircle(CircleBabyBlue60, 60, 340, 195), CircleBabyBlue10, 8, 45, true, false);
                    AddCircle(CirclePurple70, 70, 325, 285);
                    AddCircle(CircleRed70, 70, 435, 220);
                    AddBlackCircle(CircleBlack35, 35, 552, 172);
                    break;
                case LevelNumber.Level36:
                    AddRotatingBullets(AddCircle(CircleRed50, 50, 225, 325), CircleRed10, 8, 40, true, false);
                    AddCircle(CircleBabyBlue80, 80, 315, 330);
                    AddRotatingBullets(AddCircle(CircleOrange50, 50, 465, 175), CircleOrange10, 8, 40, true, false);
                    AddCircle(CirclePurple60, 60, 365, 160);
                    AddBlackCircle(CircleBlack25, 25, 328, 232);
                    break;
                case LevelNumber.Level37:
                    LevelTextString = "A quarter at a time";
                    // These are the same positions again, now with quarter true and nonStop false.
                    AddRotatingBullets(AddCircle(CircleOrange50, 50, 345, 215), CircleOrange10, 8, 40, false, true);
                    AddCircle(CircleBabyBlue70, 70, 335, 110);
                    AddCircle(CirclePurple70, 70, 335, 300);
                    break;
                case LevelNumber.Level38:
                    AddRotatingBullets(AddCircle(CircleBabyBlue50, 50, 295, 290), CircleBabyBlue10, 8, 40, false, true);
                    AddCircle(CircleBabyBlue100, 100, 280, 375);
                    AddRotatingBullets(AddCircle(CircleRed50, 50, 595, 260), CircleRed10, 8, 40, false, true);
                    AddCircle(CirclePurple70, 70, 605, 155);
                    break;
                case LevelNumber.Level39:
                    AddRotatingBullets(AddCircle(CirclePurple50, 50, 485, 105), CirclePurple10, 8, 40, false, true);
                    // This second ring uses a radius of 50 around a circle of size 70, while the
                    // first uses 40 around a size of 50.
                    AddRotatingBullets(AddCircle(CircleRed70, 70, 495, 195), CircleRed10, 8, 50, false, true);
                    AddCircle(CircleBabyBlue80, 80, 600, 200);
                    AddCircle(CircleOrange35, 35, 42, 248);
                    break;
                case LevelNumber.Level40:
                    AddRotatingBullets(AddCircle(CircleBabyBlue60, 60, 200, 340), CircleBabyBlue10, 8, 45, false, true);
                    AddCircle(CirclePurple60, 60, 300, 360);
                    // This level mixes kinds: the first ring has quarter true, while this one has
                    // both flags false.
                    AddRotatingBullets(AddCircle(CircleOrange50, 50, 430, 245), CircleOrange10, 8, 40, false, false);
                    AddCircle(CircleRed70, 70, 325, 215);
                    AddBlackCircle(CircleBlack50, 50, 565, 245);
                    break;
                case LevelNumber.Level41:
                    LevelTextString = "Green circles are doors";
                    AddCircle(CircleBabyBlue50, 50, 245, 105);
                    // One teleport pair has squares with top-left corners at (450, 90) and (150,
                    // 330), and it adds nothing to LevelCircles.
                    AddTeleport(450, 90, 150, 330);
                    AddCircle(CirclePurple50, 50, 425, 345);
                    AddCircle(CircleRed35, 35, 632, 352);
                    break;
                case LevelNumber.Level42:
                    AddCircle(CircleOrange50, 50, 245, 365);
                    AddTeleport(400, 350, 300, 60);
                    AddCircle(CircleBabyBlue60, 60, 530, 70);
                    AddCircle(CircleBabyBlue35, 35, 682, 82);
                    AddBlackCircle(CircleBlack50, 50, 455, 175);
                    break;
                case LevelNumber.Level43:
                    AddCircle(CircleRed35, 35, 382, 352);
                    AddTeleport(360, 200, 60, 390);
                    AddCircle(CirclePurple50, 50, 75, 225);
                    AddCircle(CircleOrange35, 35, 82, 102);
                    AddBlackCircle(CircleBlack70, 70, 365, 65);
                    break;
                case LevelNumber.Level44:
                    AddCircle(CircleBabyBlue50, 50, 165, 105);
                    AddTeleport(330, 180, 520, 20);
                    AddCircle(CircleRed50, 50, 615, 105);
                    AddCircle(CirclePurple35, 35, 702, 162);
                    AddBlackCircle(CircleBlack35, 35, 402, 282);
                    break;
                case LevelNumber.Level45:
                    AddCircle(CirclePurple60, 60, 480, 380);
                    AddTeleport(300, 330, 500, 40);
                    AddCircle(CircleOrange50, 50, 375, 75);
                    AddCircle(CircleBabyBlue70, 70, 165, 50);
                    AddBlackCircle(CircleBlack50, 50, 175, 375);
                    break;
                case LevelNumber.Level46:
                    AddBullet(AddCircle(CircleRed50, 50, 245, 225), CircleRed10);
                    AddCircle(CircleBabyBlue35, 35, 122, 232);
                    // A plain bullet and a teleport share this level. Each goes into its own
                    // lists, so the bullet still gets index 0.
                    AddTeleport(450, 210, 450, 20);
                    AddCircle(CircleOrange50, 50, 625, 35);
                    AddBlackCircle(CircleBlack35, 35, 282, 132);
                    break;
                case LevelNumber.Level47:
                    AddCircle(CircleBabyBlue50, 50, 195, 300);
                    AddTeleport(380, 260, 120, 20);
                    // This ring's circle is added after the teleport, yet its LevelCircles index
                    // follows only the AddCircle calls before it: it is index 1, after the circle
                    // placed first.
                    AddRotatingBullets(AddCircle(CirclePurple50, 50, 275, 25), CirclePurple10, 8, 40, false, false);
                    AddCircle(CircleRed70, 70, 265, 110);
                    AddCircle(CircleBabyBlue35, 35, 582, 12);
                    break;
                case LevelNumber.Level48:
                    AddCircle(CircleOrange35, 35, 228, 138);
                    AddTeleport(420, 180, 40, 300);
                    AddCircle(CircleBabyBlue50, 50, 235, 375);
                    AddCircle(CircleRed50, 50, 395, 415);
                    AddBlackCircle(CircleBlack80, 80, 560, 340);
                    break;
                case LevelNumber.Level49:
                    AddCircle(CircleRed50, 50, 525, 225);
                    AddTeleport(300, 210, 560, 380);
                    AddCircle(CirclePurple60, 60, 370, 390);
                    AddCircle(CircleBabyBlue90, 90, 105, 375);
                    AddBlackCircle(CircleBlack50, 50, 425, 75);
                    AddBlackCircle(CircleBlack15, 15, 542, 312);
                    break;
                case LevelNumber.Level50:
                    AddCircle(CircleBabyBlue50, 50, 195, 360);
                    AddTeleport(400, 270, 100, 40);
                    // A teleport comes with a nonStop ring here; the ring's eight bullets take
                    // indices 0 to 7.
                    AddRotatingBullets(AddCircle(CircleOrange50, 50, 275, 35), CircleOrange10, 8, 40, true, false);
                    AddCircle(CirclePurple70, 70, 265, 120);
                    AddCircle(CircleRed35, 35, 192, 50);
                    break;
                case LevelNumber.Level51:
                    AddCircle(CircleBabyBlue, 40, 210, 240);
                    // This circle is second in LevelCircles (index 1) but its bullet is first in
                    // LevelBullets (index 0). The lists are counted separately.
                    AddBullet(AddCircle(CircleRed50, 50, 365, 155), CircleRed10);
                    AddCircle(CircleBabyBlue80, 80, 210, 140);
                    AddBlackCircle(CircleBlack100, 100, 340, 230);
                    AddCircle(CirclePurple35, 35, 532, 82);
                    AddBlackCircle(CircleBlack25, 25, 488, 168);
                    break;
                case LevelNumber.Level52:
                    AddRotatingBullets(AddCircle(CircleOrange50, 50, 185, 345), CircleOrange10, 8, 40, false, false);
                    AddCircle(CircleRed100, 100, 180, 210);
                    AddCircle(CircleBabyBlue, 40, 430, 260);
                    AddBlackCircle(CircleBlack50, 50, 305, 370);
                    AddBlackCircle(CircleBlack15, 15, 522, 212);
                    AddCircle(CirclePurple35, 35, 672, 172);
                    break;
                case LevelNumber.Level53:
                    AddCircle(CircleBabyBlue, 40, 250, 90);
                    AddTeleport(400, 100, 80, 300);
                    AddCircle(CircleRed20, 20, 290, 370);
                    AddBullet(AddCircle(CircleBabyBlue50, 50, 495, 393), CircleBabyBlue10);
                    AddCircle(CircleOrange35, 35, 302, 400);
                    AddBlackCircle(CircleBlack80, 80, 610, 160);
                    break;
                case LevelNumber.Level54:
                    // A nonStop ring and a plain bullet share this level. Because each kind has
                    // its own list and count, both the ring's first bullet and the plain bullet
                    // get index 0.
                    AddRotatingBullets(AddCircle(CirclePurple60, 60, 540, 140), CirclePurple10, 8, 45, true, false);
                    AddCircle(CircleBabyBlue90, 90, 415, 115);
                    AddCircle(CircleRed35, 35, 352, 228);
                    AddBlackCircle(CircleBlack70, 70, 415, 100);
                    AddBullet(AddCircle(CircleOrange50, 50, 185, 280), CircleOrange10);
                    AddCircle(CircleBabyBlue, 40, 70, 285);
                    break;
                case LevelNumber.Level55:
                    AddCircle(CircleRed20, 20, 235, 395);
                    AddCircle(CircleBabyBlue, 40, 405, 325);
                    AddRotatingBullets(AddCircle(CirclePurple50, 50, 580, 260), CirclePurple10, 8, 40, false, true);
                    AddCircle(CircleBabyBlue100, 100, 535, 345);
                    AddBlackCircle(CircleBlack35, 35, 318, 308);
                    AddBlackCircle(CircleBlack50, 50, 697, 276);
                    break;
                case LevelNumber.Level56:
                    AddBullet(AddCircle(CircleRed50, 50, 245, 225), CircleRed10);
                    AddCircle(CircleRed20, 20, 150, 240);
                    // Both teleport squares sit at x 420, at y 210 and y 20. Being 80 tall and 190
                    // apart, they do not overlap.
                    AddTeleport(420, 210, 420, 20);
                    // This level uses a plain bullet, a teleport and a ring together. The ring's
                    // indices 0 to 7 are independent of the plain bullet's index 0.
                    AddRotatingBullets(AddCircle(CircleBabyBlue50, 50, 575, 25), CircleBabyBlue10, 8, 40, false, false);
                    AddCircle(CircleRed70, 70, 565, 110);
                    AddBlackCircle(CircleBlack50, 50, 275, 55);
                    AddBlackCircle(CircleBlack100, 100, 200, 350);
                    break;
                case LevelNumber.Level57:
                    AddCircle(CircleBabyBlue, 40, 135, 95);
                    AddCircle(CirclePurple35, 35, 278, 158);
                    AddBullet(AddCircle(CircleOrange50, 50, 410, 210), CircleOrange10);
                    AddCircle(CircleRed35, 35, 248, 218);
                    AddBlackCircle(CircleBlack80, 80, 395, 105);
                    AddBlackCircle(CircleBlack25, 25, 212, 172);
                    AddCircle(CircleBabyBlue80, 80, 640, 300);
                    break;
                case LevelNumber.Level58:
                    AddRotatingBullets(AddCircle(CircleRed50, 50, 545, 365), CircleRed10, 8, 40, true, false);
                    AddRotatingBullets(AddCircle(CirclePurple60, 60, 550, 265), CirclePurple10, 8, 45, true, false);
                    AddCircle(CircleBabyBlue90, 90, 645, 230);
                    AddCircle(CircleOrange35, 35, 282, 312);
                    AddBlackCircle(CircleBlack70, 70, 400, 395);
                    AddCircle(CircleBabyBlue, 40, 55, 260);
                    break;
                case LevelNumber.Level59:
                    AddCircle(CircleBabyBlue, 40, 200, 375);
                    AddTeleport(330, 330, 520, 60);
                    AddCircle(CircleRed50, 50, 655, 55);
                    AddCircle(CirclePurple35, 35, 62, 288);
                    AddCircle(CircleBabyBlue100, 100, 130, 240);
                    AddBlackCircle(CircleBlack15, 15, 442, 32);
                    AddBlackCircle(CircleBlack80, 80, 660, 360);
                    break;
                case LevelNumber.Level60:
                    LevelTextString = "The last one";
                    // The last level has one of each: a ring with radius 35 and quarter true
                    // around a circle of size 40, a plain bullet, a teleport and two black
                    // circles.
                    AddRotatingBullets(AddCircle(CircleBabyBlue, 40, 185, 95), CircleBabyBlue10, 8, 35, false, true);
                    AddCircle(CircleRed70, 70, 165, 170);
                    AddBullet(AddCircle(CircleOrange50, 50, 405, 165), CircleOrange10);
                    AddCircle(CirclePurple35, 35, 252, 172);
                    AddTeleport(520, 230, 60, 330);
                    AddCircle(CircleBabyBlue100, 100, 280, 370);
                    AddBlackCircle(CircleBlack50, 50, 540, 140);
                    AddBlackCircle(CircleBlack35, 35, 582, 402);
                    break;
            }
        }

        #region Level Design

        // adds a coloured circle, its frame the size its texture is named for
        AutomatedCircles AddCircle(Texture2D texture, int size, int x, int y)
        {
            // The circle is built square from size, with the same fixed constructor arguments that
            // AddBlackCircle uses. It is then appended to LevelCircles, so its index there follows
            // call order. Returning it lets a caller pass the result straight into AddBullet or
            // AddRotatingBullets.
            AutomatedCircles circle = new AutomatedCircles(texture, new Vector2(x, y), new Point(size, size), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0);
            LevelCircles.Add(circle);
            return circle;
        }

        void AddBlackCircle(Texture2D texture, int size, int x, int y)
        {
            // This repeats AddCircle's construction as an AutomatedBlackCircles, but puts it into
            // LevelBlackCircles and returns nothing.
            LevelBlackCircles.Add(new AutomatedBlackCircles(texture, new Vector2(x, y), new Point(size, size), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0));
        }

        // a bullet waits in the centre of its circle until the circle pops
        void AddBullet(AutomatedCircles circle, Texture2D bulletTexture)
        {
            // The coloured texture is only stored on the circle. The bullet sprite below is
            // created with CircleWhite10.
            circle.HasBullet = true;
            circle.BulletTexture = bulletTexture;
            // The index is read before the Add below, so it equals the new bullet's position in
            // LevelBullets: a level's first bullet gets 0. Putting this after the Add would record
            // one past the bullet.
            circle.BulletNumber.Add(LevelBullets.Count);
            // The bullet is 10 by 10 and starts at the offset BulletPosition computes from the
            // circle.
            LevelBullets.Add(new AutomatedSprite(CircleWhite10, BulletPosition(circle), new Point(10, 10), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0));
        }

        // bullets spread evenly on a ring around the centre of the circle
        void AddRotatingBullets(AutomatedCircles circle, Texture2D bulletTexture, int count, float radius, bool nonStop, bool quarter)
        {
            // As with AddBullet, the circle is flagged and keeps the coloured texture, while each
            // ring sprite is created with CircleWhite10. A count of 0 adds no bullets but still
            // sets the flag.
            circle.HasRotatingBullet = true;
            circle.BulletTexture = bulletTexture;
            for (int i = 0; i < count; i++)
            {
                // Each index is read before its Add, so a circle's list holds count consecutive
                // indices, for example 0 to 7 for a level's first ring of 8 and 8 to 15 for its
                // second.
                circle.RotatingBulletNumber.Add(LevelRotatingBullets.Count);
                // The start angle is i * 360f / count, so with a count of 8 and i = 3 it is 135.
                // The float literal keeps the division from truncating: a count of 7 with i = 1
                // gives 51.43 rather than 51. Radius, quarter and nonStop are passed through in
                // that order, and the other arguments are fixed for every bullet.
                LevelRotatingBullets.Add(new RotatingBullets(CircleWhite10, BulletPosition(circle), new Point(10, 10), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0, true, i * 360f / count, "right", 5, radius, true, quarter, nonStop));
            }
        }

        Vector2 BulletPosition(AutomatedCircles circle)
        {
            // Width / 2 is integer division, and Vector2(float) sets X and Y to the same value, so
            // the offset is diagonal. For a width of 50 it is 25 - 5 = 20, placing the 10-pixel
            // bullet from 20 to 30 on each axis, centred. For a width of 35 it is 17 - 5 = 12,
            // which is half a pixel off centre. Only the width is read, never the height.
            return circle.StartPosition + new Vector2(circle.collisionRectangle.Width / 2 - 5);
        }

        // ink entering one teleport goes on from the other
        void AddTeleport(int x0, int y0, int x1, int y1)
        {
            // Both ends are added as consecutive entries with (x, y) as their top-left corner and
            // a size of 80 by 80. Every level above calls AddTeleport at most once, so the pair is
            // LevelTeleport[0] and [1] or the list stays empty.
            LevelTeleport.Add(new Rectangle(x0, y0, 80, 80));
            LevelTeleport.Add(new Rectangle(x1, y1, 80, 80));
            // The sprites are added in the same order as the rectangles. LevelTeleportCircles[i]
            // therefore has the same top-left corner and size as LevelTeleport[i].
            LevelTeleportCircles.Add(new AutomatedSprite(CircleTeleport80, new Vector2(x0, y0), new Point(80, 80), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0));
            LevelTeleportCircles.Add(new AutomatedSprite(CircleTeleport80, new Vector2(x1, y1), new Point(80, 80), 0, new Point(1, 1), new Point(1, 1), new Vector2(0, 0), "", 0));
        }

        #endregion
    }
}
