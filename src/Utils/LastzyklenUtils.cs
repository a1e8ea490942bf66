/*
 * Maps a count to a bucket index from 0 to 8 using fixed, inclusive upper bounds.
 */
namespace AnchorDesign.Utils
{
    public abstract class LastzyklenUtils
    {
        /// <summary>
        /// Each bound belongs to the lower bucket: 1000 gives 1 and 1001 gives 2. Zero and negative
        /// counts give 0, and anything above 1000000 gives 8.
        /// </summary>
        public static int getLastzyklenID(int anzahl)
        {
            int id = 0;
            if (anzahl <= 1)
            {
                id = 0;
            }
            else if (anzahl <= 1000)
            {
                id = 1;
            }
            else if (anzahl <= 3000)
            {
                id = 2;
            }
            else if (anzahl <= 10000)
            {
                id = 3;
            }
            else if (anzahl <= 30000)
            {
                id = 4;
            }
            else if (anzahl <= 100000)
            {
                id = 5;
            }
            else if (anzahl <= 300000)
            {
                id = 6;
            }
            else if (anzahl <= 1000000)
            {
                id = 7;
            }
            else
            {
                id = 8;
            }

            return id;
        }
    }
}
