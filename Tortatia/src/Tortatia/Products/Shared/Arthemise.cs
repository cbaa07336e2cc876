/*
 * Computes carriage lengths and rail piece lengths from a total length and a layout of sections,
 * returning both as comma-separated text and in the caller's lists. jchRailsConfigure picks one
 * ConfigureRails_* routine by length range and section count. Short lengths get one carriage with
 * fixed end pieces; middle lengths are split once at a stiffener found by jchCreeRecomm and
 * jchProchPos; the longest case hands off to jchPlaceChariot. Stiffener positions live in an int
 * array where slot 0 is 0, odd slots hold section midpoints and even slots hold section ends.
 */
namespace Tortatia.Products.Shared
{
    public class Arthemise
    {
        /// <summary>
        /// The ranges are disjoint, so at most one routine runs. Length 0 empties both strings. A
        /// negative length, or a length above 192 with four or fewer sections, matches no branch
        /// and leaves the strings and lists as passed. Example: length 60 goes to
        /// ConfigureRails_0to72.
        /// </summary>
        public static void jchRailsConfigure(
           int vLongChariot,
           int vnbSec1,
           int vSec1,
           int vnbSec2,
           int vSec2,
           int vTRAVMAX,
           ref string pVrails,
           System.Collections.Generic.List<float> pPosRails,
           ref string pChariots,
           System.Collections.Generic.List<int> pmChariots,
           bool bGalbetia,
           bool OnlySmallParts)
        {
            if (vLongChariot == 0)
            {
                pVrails = "";
                pChariots = "";
            }
            if (vLongChariot > 0 && vLongChariot <= 72)
            {
                ConfigureRails_0to72(vLongChariot, vnbSec1, vSec1, vnbSec2, vSec2, vTRAVMAX, out pVrails, pPosRails, out pChariots, pmChariots, bGalbetia, OnlySmallParts);
            }
            if (vLongChariot > 72 && vLongChariot <= 108)
            {
                ConfigureRails_72to108(vLongChariot, vnbSec1, vSec1, vnbSec2, vSec2, vTRAVMAX, out pVrails, pPosRails, out pChariots, pmChariots, bGalbetia, OnlySmallParts);
            }
            if (vLongChariot > 108 && vLongChariot < 120)
            {
                ConfigureRails_108to120(vLongChariot, vnbSec1, vSec1, vnbSec2, vSec2, vTRAVMAX, out pVrails, pPosRails, out pChariots, pmChariots, bGalbetia, OnlySmallParts);
            }
            if (vLongChariot >= 120 && vLongChariot < 192)
            {
                ConfigureRails_120to192(vLongChariot, vnbSec1, vSec1, vnbSec2, vSec2, vTRAVMAX, out pVrails, pPosRails, out pChariots, pmChariots, bGalbetia, OnlySmallParts);
            }
            if (vLongChariot == 192 && vnbSec1 + vnbSec2 <= 4)
            {
                ConfigureRails_192_0to4(vLongChariot, vnbSec1, vSec1, vnbSec2, vSec2, vTRAVMAX, out pVrails, pPosRails, out pChariots, pmChariots, bGalbetia, OnlySmallParts);
            }
            if (vLongChariot >= 192 && vnbSec1 + vnbSec2 > 4)
            {
                ConfigureRails_192toINF_4toINF(vLongChariot, vnbSec1, vSec1, vnbSec2, vSec2, vTRAVMAX, out pVrails, pPosRails, out pChariots, pmChariots, bGalbetia, OnlySmallParts);
            }
        }

        /// <summary>
        /// One carriage of the full length with end pieces of 8; the three rail values sum to the
        /// length, e.g. 60 gives "8,44,8" and pChariots "60".
        /// </summary>
        static void ConfigureRails_0to72(
           int vLongChariot,
           int vnbSec1,
           int vSec1,
           int vnbSec2,
           int vSec2,
           int vTRAVMAX,
           out string pVrails,
           System.Collections.Generic.List<float> pPosRails,
           out string pChariots,
           System.Collections.Generic.List<int> pmChariots,
           bool bGalbetia,
           bool OnlySmallParts)
        {
            pPosRails.Clear();
            pPosRails.Add(8f);
            pPosRails.Add(vLongChariot - 16);
            pPosRails.Add(8f);
            pVrails = GetText(pPosRails);
            pChariots = vLongChariot.ToString();
            pmChariots.Clear();
            pmChariots.Add(vLongChariot);
        }

        /// <summary>
        /// Same single-carriage shape with end pieces of 18: 110 gives "18,74,18".
        /// </summary>
        static void ConfigureRails_108to120(
           int vLongChariot,
           int vnbSec1,
           int vSec1,
           int vnbSec2,
           int vSec2,
           int vTRAVMAX,
           out string pVrails,
           System.Collections.Generic.List<float> pPosRails,
           out string pChariots,
           System.Collections.Generic.List<int> pmChariots,
           bool bGalbetia,
           bool OnlySmallParts)
        {
            pPosRails.Clear();
            pPosRails.Add(18f);
            pPosRails.Add(vLongChariot - 36);
            pPosRails.Add(18f);
            pVrails = GetText(pPosRails);
            pChariots = vLongChariot.ToString();
            pmChariots.Clear();
            pmChariots.Add(vLongChariot);
        }

        static void ConfigureRails_120to192(
           int vLongChariot,
           int vnbSec1,
           int vSec1,
           int vnbSec2,
           int vSec2,
           int vTRAVMAX,
           out string pVrails,
           System.Collections.Generic.List<float> pPosRails,
           out string pChariots,
           System.Collections.Generic.List<int> pmChariots,
           bool bGalbetia,
           bool OnlySmallParts)
        {
            //Cree tableau des raidisseurs
            var stiffenerPositions = new int[((vnbSec1 + vnbSec2) * 2) + 1];
            // The array needs 2*(sections)+1 slots because jchCreeRecomm writes slots 1 to 2n and
            // leaves slot 0 at 0.
            jchCreeRecomm(vnbSec1, vSec1, vnbSec2, vSec2, stiffenerPositions);

            //Cherche la position
            int vPosRef;
            int vposCue = vLongChariot / 2;

            // With exactly four sections the split is the end of the second section: 2*vSec1 when
            // there are at least two first-kind sections, else vSec1+vSec2, so four sections of 36
            // give 72.
            if (vnbSec1 + vnbSec2 == 4)
            {
                vPosRef = vSec1 + (vnbSec1 > 1 ? vSec1 : vSec2);
            }
            else
            {
                // Otherwise the split is normally the last stiffener at or below half the length
                // plus 12; for positions 0,15,30,45,60,80,100 and length 150 the search value is
                // 87 and the split is 80.
                jchProchPos(vposCue + 12, ref stiffenerPositions, out vPosRef);
            }
            if (vPosRef == 0)
            {
                vPosRef = vposCue;
            }

            // End pieces of 18 come off each carriage so the four values sum to the length: split
            // 80 with length 150 gives "18,62,52,18" and "80,70".
            pPosRails.Clear();
            pPosRails.Add(18f);
            pPosRails.Add(vPosRef - 18);
            pPosRails.Add(vLongChariot - vPosRef - 18);
            pPosRails.Add(18f);

            pVrails = GetText(pPosRails);
            pChariots = vPosRef + "," + (vLongChariot - vPosRef);
            pmChariots.Clear();
            pmChariots.Add(vPosRef);
            pmChariots.Add(vLongChariot - vPosRef);
        }

        /// <summary>
        /// Reached only for a length of exactly 192 with at most four sections, and it computes the
        /// same two-carriage split as ConfigureRails_120to192; four sections of 48 give
        /// "18,78,78,18".
        /// </summary>
        static void ConfigureRails_192_0to4(
           int vLongChariot,
           int vnbSec1,
           int vSec1,
           int vnbSec2,
           int vSec2,
           int vTRAVMAX,
           out string pVrails,
           System.Collections.Generic.List<float> pPosRails,
           out string pChariots,
           System.Collections.Generic.List<int> pmChariots,
           bool bGalbetia,
           bool OnlySmallParts)
        {
            //Cree tableau des raidisseurs
            var stiffenerPositions = new int[((vnbSec1 + vnbSec2) * 2) + 1];
            jchCreeRecomm(vnbSec1, vSec1, vnbSec2, vSec2, stiffenerPositions);

            //Cherche la position
            int vPosRef;
            int vposCue = vLongChariot / 2;

            if (vnbSec1 + vnbSec2 == 4)
            {
                vPosRef = vSec1 + (vnbSec1 > 1 ? vSec1 : vSec2);
            }
            else
            {
                jchProchPos(vposCue + 12, ref stiffenerPositions, out vPosRef);
            }
            if (vPosRef == 0)
            {
                vPosRef = vposCue;
            }

            pPosRails.Clear();
            pPosRails.Add(18f);
            pPosRails.Add(vPosRef - 18);
            pPosRails.Add(vLongChariot - vPosRef - 18);
            pPosRails.Add(18f);

            pVrails = GetText(pPosRails);
            pChariots = vPosRef + "," + (vLongChariot - vPosRef);
            pmChariots.Clear();
            pmChariots.Add(vPosRef);
            pmChariots.Add(vLongChariot - vPosRef);
        }

        static void ConfigureRails_192toINF_4toINF(
           int vLongChariot,
           int vnbSec1,
           int vSec1,
           int vnbSec2,
           int vSec2,
           int vTRAVMAX,
           out string pVrails,
           System.Collections.Generic.List<float> pPosRails,
           out string pChariots,
           System.Collections.Generic.List<int> pmChariots,
           bool bGalbetia,
           bool OnlySmallParts)
        {
            //Cree tableau des raidisseurs
            var stiffenerPositions = new int[((vnbSec1 + vnbSec2) * 2) + 1];
            int vnbcar;
            // jchPlaceChariot refills stiffenerPositions itself and writes carriage lengths into
            // pmChariots and rail values into pPosRails.
            jchPlaceChariot(vnbSec1, vSec1, vnbSec2, vSec2, vLongChariot, vTRAVMAX, pmChariots, pPosRails, out vnbcar, ref stiffenerPositions);

            if (bGalbetia)
            {
                if (pPosRails[0] > 8)
                {
                    // On Galbetia, when the first segment is above 8, each end segment gains 1/16
                    // and each inner segment gains 4/16.
                    pPosRails[0] = pPosRails[0] + (1f / 16);
                    pPosRails[pPosRails.Count - 1] = pPosRails[pPosRails.Count - 1] + (1f / 16);
                }
                // This inner adjustment runs whenever bGalbetia is set, whether or not the
                // first-segment test passed, and it never touches the two end entries.
                for (int i = 1; i < pPosRails.Count - 1; i++)
                {
                    pPosRails[i] = pPosRails[i] + (4f / 16);
                }
            }

            pVrails = GetText(pPosRails);
            pChariots = GetText(pmChariots);
        }

        static void ConfigureRails_72to108(
           int vLongChariot,
           int vnbSec1,
           int vSec1,
           int vnbSec2,
           int vSec2,
           int vTRAVMAX,
           out string pVrails,
           System.Collections.Generic.List<float> pPosRails,
           out string pChariots,
           System.Collections.Generic.List<int> pmChariots,
           bool bGalbetia,
           bool OnlySmallParts)
        {
            //Cree tableau des raidisseurs
            var stiffenerPositions = new int[((vnbSec1 + vnbSec2) * 2) + 1];
            // With OnlySmallParts the length is split into two carriages exactly as in
            // ConfigureRails_120to192; otherwise it stays one carriage, e.g. 100 gives "18,64,18".
            if (OnlySmallParts)
            {
                jchCreeRecomm(vnbSec1, vSec1, vnbSec2, vSec2, stiffenerPositions);
                int vposCue = vLongChariot / 2;

                int vPosRef;
                if (vnbSec1 + vnbSec2 == 4)
                {
                    vPosRef = vSec1 + (vnbSec1 > 1 ? vSec1 : vSec2);
                }
                else
                {
                    jchProchPos(vposCue + 12, ref stiffenerPositions, out vPosRef);
                }
                if (vPosRef == 0)
                {
                    vPosRef = vposCue;
                }

                pPosRails.Clear();
                pPosRails.Add(18f);
                pPosRails.Add(vPosRef - 18);
                pPosRails.Add(vLongChariot - vPosRef - 18);
                pPosRails.Add(18f);
                pVrails = GetText(pPosRails);
                pChariots = vPosRef + "," + (vLongChariot - vPosRef);
                pmChariots.Clear();
                pmChariots.Add(vPosRef);
                pmChariots.Add(vLongChariot - vPosRef);
            }
            else
            {
                pPosRails.Clear();
                pPosRails.Add(18f);          //B' (18" raidisseurs d'about)
                pPosRails.Add(vLongChariot - 36); // chariot
                pPosRails.Add(18f);          //B' (18" raidisseurs d'about)

                pVrails = GetText(pPosRails);
                pChariots = vLongChariot.ToString();
                pmChariots.Clear();
                pmChariots.Add(vLongChariot);
            }
        }

        /// <summary>
        /// Joins each value's default ToString with commas and no spaces, e.g. 18, 64, 18 become
        /// "18,64,18".
        /// </summary>
        static string GetText(System.Collections.Generic.List<float> values)
        {
            return string.Join(",", GetTextList(values).ToArray());
        }

        static string GetText(System.Collections.Generic.List<int> values)
        {
            return string.Join(",", GetTextList(values).ToArray());
        }

        static System.Collections.Generic.List<string> GetTextList(System.Collections.Generic.List<float> values)
        {
            var list = new System.Collections.Generic.List<string>();

            foreach (var value in values)
            {
                list.Add(value.ToString());
            }
            return list;
        }

        static System.Collections.Generic.List<string> GetTextList(System.Collections.Generic.List<int> values)
        {
            var list = new System.Collections.Generic.List<string>();

            foreach (var value in values)
            {
                list.Add(value.ToString());
            }
            return list;
        }

        /// <summary>
        /// For section k, slot 2k-1 gets its midpoint, halved with integer division, and slot 2k
        /// gets its end; second-kind sections start where the first kind ends. Slot 0 is not
        /// written. Example: two sections of 30 and then one of 40 give 0,15,30,45,60,80,100.
        /// </summary>
        static void jchCreeRecomm(
           int VnbSec1,
           int vSec1,
           int VnbSec2,
           int vSec2,
           int[] PosRec
        )
        {
            int vCompteur, iii;
            for (vCompteur = 1; vCompteur <= VnbSec1; vCompteur++)
            {
                iii = vCompteur * 2;
                PosRec[iii - 1] = ((vCompteur - 1) * vSec1) + (vSec1 / 2);
                PosRec[iii] = vCompteur * vSec1;
            }

            if (VnbSec2 != 0)
            {
                int PosDebSec2 = VnbSec1 * vSec1;
                for (int vCompteur2 = 1; vCompteur2 <= VnbSec2; vCompteur2++)
                {
                    iii = (VnbSec1 + vCompteur2) * 2;
                    PosRec[iii - 1] = PosDebSec2 + ((vCompteur2 - 1) * vSec2) + (vSec2 / 2);
                    PosRec[iii] = PosDebSec2 + (vCompteur2 * vSec2);
                }
            }
        }

        /// <summary>
        /// Walks back from the last stiffener and returns the longest distance from an earlier
        /// stiffener to the last one that stays within PosMax. The loop continues while exactly one
        /// of 'index above 1' and 'span above PosMax' holds. DerLong is set before the index steps
        /// back. Example: positions 0,15,30,45,60,80,100 with PosMax 50 give spans 0, 20 and 40,
        /// then 55 stops, so DerLong is 40.
        /// </summary>
        static void jChDerLong(int PosMax, int[] Posrec, out int DerLong)
        {
            int vPosrecInd = Posrec.Length - 1;
            int vPosrecInd2 = vPosrecInd;

            do
            {
                DerLong = Posrec[vPosrecInd] - Posrec[vPosrecInd2];
                vPosrecInd2--;
            } while (!((vPosrecInd2) <= 1) ^ ((Posrec[vPosrecInd] - Posrec[vPosrecInd2]) > PosMax));
        }

        /// <summary>
        /// Carriage boundaries are kept as stiffener indices: carriage k runs from slot k-1 to slot
        /// k of Indrec or Indrec2, and slot 0 stays 0. resteapave bounds the first carriage and
        /// derlong bounds the remainder after the last walked end. Two walks are built and each is
        /// rebalanced by jchReequilibre; the second walk can replace the first.
        /// </summary>
        static void jchPlaceChariot(
           int vnbsec1,
           int vsec1,
           int vnbsec2,
           int vsec2,
           int vlongchariot,
           int vTRAVMAX,
           System.Collections.Generic.List<int> pLonCar,
           System.Collections.Generic.List<float> pPosRails,
           out int TempoNBC,
           ref int[] PosRec
        )
        {
            var Indrec = new int[17];
            var Indrec2 = new int[17];
            var posrecCum = new int[17];
            int derlong, RetourProchInd;
            int carriageIndex;

            // PosRec : Postions des raidisseurs
            // pLonCar : Tableau des longueurs des chariots
            // pPosRails : Tableau des positions des raidisseurs
            // vLongChariot : Longueur totale du chariot

            //  Paramètres config chariot
            int resteapave = vTRAVMAX + 18 + 6;
            jchCreeRecomm(vnbsec1, vsec1, vnbsec2, vsec2, PosRec);
            jChDerLong(resteapave, PosRec, out derlong);
            // longmax, the longer of the two section lengths, is used as a threshold on spans
            // below.
            int longmax = vsec1 > vsec2 ? vsec1 : vsec2;
            int i = 0;

            //' ---- Amont Maximum
            jchProchInd(resteapave, PosRec, out RetourProchInd);
            int startIndex;
            int endIndex = RetourProchInd;
            // Each step starts the next carriage where the last one ended and ends it at the last
            // stiffener within vTRAVMAX of that start, so a start at 30 with travel max 40 ends at
            // 60 when the next stiffener is at 80. The walk stops once the remainder fits within
            // derlong.
            do
            {
                startIndex = endIndex;
                jchProchInd(PosRec[startIndex] + vTRAVMAX, PosRec, out RetourProchInd);
                endIndex = RetourProchInd;
                i++;
                Indrec[i] = startIndex;
            } while (PosRec[endIndex] + derlong < vlongchariot);

            // If the remainder is under derlong and the stretch up to the stiffener before the end
            // is at least longmax, the end steps back one stiffener. The start also steps back if
            // this carriage is then longer than the previous one. With a single start, Indrec[i -
            // 1] reads slot 0.
            if (vlongchariot - PosRec[endIndex] < derlong & PosRec[endIndex - 1] - PosRec[startIndex] >= longmax)
            {
                endIndex--;
                if ((PosRec[endIndex] - PosRec[startIndex]) > (PosRec[startIndex] - PosRec[Indrec[i - 1]]))
                {
                    startIndex--;
                    Indrec[i] = startIndex;
                }
            }
            // The walked end and the final stiffener index 2*(sections) close the list, so the
            // last carriage ends at the last stiffener.
            i++;
            Indrec[i] = endIndex;
            i++;
            Indrec[i] = (vnbsec1 + vnbsec2) * 2;
            jchReequilibre(Indrec, PosRec, ref i, derlong, vTRAVMAX);
            int ii = 0;
            //'--- Aval Maximum : si impossible amont
            // renversement et chariots en retour
            jchProchInd(resteapave, PosRec, out RetourProchInd);
            endIndex = RetourProchInd;
            // The second walk repeats the first, with the two adjustments below.
            do
            {
                startIndex = endIndex;
                jchProchInd(PosRec[startIndex] + vTRAVMAX, PosRec, out RetourProchInd);
                endIndex = RetourProchInd;

                //'Sensibilisation au placement correct des premiers et derniers chariots
                if ((startIndex % 2 != 0 || ii == 0) & endIndex % 2 != 0)
                {
                    jchProchInd(PosRec[startIndex - 1] + vTRAVMAX, PosRec, out RetourProchInd);
                    int earlierEndIndex = RetourProchInd;
                    int earlierLength = PosRec[earlierEndIndex] - PosRec[startIndex - 1];
                    bool earlierIsBetter = earlierLength >= PosRec[endIndex] - PosRec[startIndex];
                    earlierIsBetter &= earlierLength > longmax;
                    if (earlierEndIndex % 2 == 0 & earlierIsBetter)
                    {
                        startIndex--;
                        endIndex = earlierEndIndex;
                    }
                }

                // Near the end, once more than two starts are recorded, the start steps back one
                // stiffener if the previous carriage is longer than this one, and the end is
                // recomputed from the new start.
                if (PosRec[endIndex] + derlong >= vlongchariot)
                {
                    if (ii > 2 && PosRec[startIndex] - PosRec[Indrec2[ii]] > (PosRec[endIndex] - PosRec[startIndex]))
                    {
                        startIndex--;
                        jchProchInd(PosRec[startIndex] + vTRAVMAX, PosRec, out RetourProchInd);
                        endIndex = RetourProchInd;
                    }
                }
                ii++;
                Indrec2[ii] = startIndex;
            } while (PosRec[endIndex] + derlong < vlongchariot);

            ii++;
            Indrec2[ii] = endIndex;
            ii++;
            Indrec2[ii] = (vnbsec1 + vnbsec2) * 2;
            jchReequilibre(Indrec2, PosRec, ref ii, derlong, vTRAVMAX);
            //' Chariot en retour si moins de chariot ou raidisseurs mieux équilibrés
            if ((ii) <= (i))
            {
                // Reached only when the second walk needs no more carriages. jj and kk count
                // boundaries at odd indices in each walk; minSpan and ll track the smallest gap in
                // stiffener count and start at 99 so the first gap replaces them.
                int jj = 0;
                int kk = 0;
                int minSpan = 99;
                int ll = 99;
                for (carriageIndex = 1; carriageIndex <= i; carriageIndex++)
                {
                    jj += Indrec[carriageIndex] % 2;
                    kk += Indrec2[carriageIndex] % 2;

                    if (minSpan > (Indrec[carriageIndex] - Indrec[carriageIndex - 1]))
                    {
                        minSpan = Indrec[carriageIndex] - Indrec[carriageIndex - 1];
                    }
                    if (ll > (Indrec2[carriageIndex] - Indrec2[carriageIndex - 1]))
                    {
                        ll = Indrec2[carriageIndex] - Indrec2[carriageIndex - 1];
                    }
                }
                // The second walk wins if its smallest gap is at least the first walk's, or if it
                // has fewer boundaries at midpoints.
                if (ll >= minSpan | kk < jj)
                {
                    for (carriageIndex = 1; carriageIndex <= i; carriageIndex++)
                    {
                        Indrec[carriageIndex] = Indrec2[carriageIndex];
                    }
                    i = ii;
                }
            }
            //'  Calcul resultats
            //'  *****************
            pLonCar.Clear();
            pPosRails.Clear();
            //'       On ajoute les  18" de raidisseurs d'about
            pPosRails.Add(18f);

            // Carriage k's length is the position difference of its two boundaries, and posrecCum
            // slot 0 stays 0.
            for (carriageIndex = 1; carriageIndex <= i; carriageIndex++)
            {
                posrecCum[carriageIndex] = PosRec[Indrec[carriageIndex]];
                pLonCar.Add(posrecCum[carriageIndex] - posrecCum[carriageIndex - 1]);
                pPosRails.Add(pLonCar[carriageIndex - 1]);
            }

            // The 18 end pieces come off the first and last carriage, so the rail values sum to
            // the last stiffener position; carriages 96 and 84 give 18,78,66,18.
            pPosRails[1] = pLonCar[0] - 18;
            pPosRails[i] = pPosRails[i] - 18;
            pPosRails.Add(18f);
            TempoNBC = i;
        }

        /// <summary>
        /// Scans from index 1 and stops at the first index whose next position exceeds PosMax,
        /// which is the last stiffener at or below PosMax when slot 1 is within it. Example:
        /// positions 0,15,30,45,60,80,100 with PosMax 62 stop at index 4, position 60.
        /// </summary>
        static void jchProchInd(int PosMax, int[] Posrec, out int RetourProchInd)
        {
            int vPosrecInd = Posrec.Length - 1;
            int vRetourProchInd = 0;
            do
            {
                vRetourProchInd++;
            } while (!(vRetourProchInd >= vPosrecInd ^ Posrec[vRetourProchInd + 1] > PosMax));
            RetourProchInd = vRetourProchInd;
        }

        /// <summary>
        /// Returns the value, not the index. Starting at slot 1, it stops at the first slot that
        /// exceeds Valeur1 or whose next slot does, or at the last slot; || short-circuits, so the
        /// next slot is read only before the last. Positions 0,15,30,45,60,80,100 with 87 give 80.
        /// </summary>
        static void jchProchPos(int Valeur1, ref int[] Tableau, out int Retour)
        {
            int vShift = Tableau.Length - 1;
            int vcompt = 0;
            do
            {
                vcompt++;
            } while (!(vcompt >= vShift || Tableau[vcompt] > Valeur1 || Tableau[vcompt + 1] > Valeur1));
            Retour = Tableau[vcompt];
        }

        /// <summary>
        /// Moves only the boundaries before the last one or two carriages. indcpt, the gap in
        /// stiffener count, and lrcpt, the length, are per-carriage working values, updated as
        /// boundaries move so later tests see the new values. &amp; binds tighter than &amp;&amp;,
        /// so each test needs all its parts true.
        /// </summary>
        static void jchReequilibre(int[] Indrec, int[] posrec, ref int nbc, int derlong, int vtravmax)
        {
            var indcpt = new int[nbc + 1];
            var lrcpt = new int[nbc + 1];

            int i;
            for (i = 1; i <= nbc; i++)
            {
                indcpt[i] = Indrec[i] - Indrec[i - 1];
                lrcpt[i] = posrec[Indrec[i]] - posrec[Indrec[i - 1]];
            }

            int k;
            // If the last carriage is shorter than derlong and shorter than the one before, and
            // that one spans more than two stiffener steps, their shared boundary moves back one
            // stiffener and the length k of that step passes to the last carriage.
            if (lrcpt[nbc] < derlong && lrcpt[nbc] < lrcpt[nbc - 1] & indcpt[nbc - 1] > 2)
            {
                k = posrec[Indrec[nbc - 1]] - posrec[Indrec[nbc - 1] - 1];
                Indrec[nbc - 1] = Indrec[nbc - 1] - 1;
                indcpt[nbc] = indcpt[nbc] + 1;
                indcpt[nbc - 1] = indcpt[nbc - 1] - 1;
                lrcpt[nbc] = lrcpt[nbc] + k;
                lrcpt[nbc - 1] = lrcpt[nbc - 1] - k;

                // With more than three carriages, the next boundary back also moves back one
                // stiffener when carriage nbc-2 spans more than two steps, and more steps than
                // nbc-1, and nbc-1 would stay within vtravmax.
                if (nbc > 3)
                {
                    k = posrec[Indrec[nbc - 1]] - posrec[Indrec[nbc - 1] - 1];
                    if (indcpt[nbc - 2] > 2 & indcpt[nbc - 2] > indcpt[nbc - 1] & (lrcpt[nbc - 1] + k) <= vtravmax)
                    {
                        Indrec[nbc - 2] = Indrec[nbc - 2] - 1;
                        indcpt[nbc - 1] = indcpt[nbc - 1] + 1;
                        indcpt[nbc - 2] = indcpt[nbc - 2] - 1;
                        lrcpt[nbc - 1] = lrcpt[nbc - 1] + k;
                        lrcpt[nbc - 2] = lrcpt[nbc - 2] - k;
                    }
                }

                // The first shift is tried once more with the updated values.
                if (lrcpt[nbc] < derlong && lrcpt[nbc] < lrcpt[nbc - 1] & indcpt[nbc - 1] > 2)
                {
                    k = posrec[Indrec[nbc - 1]] - posrec[Indrec[nbc - 1] - 1];
                    Indrec[nbc - 1] = Indrec[nbc - 1] - 1;
                    indcpt[nbc] = indcpt[nbc] + 1;
                    indcpt[nbc - 1] = indcpt[nbc - 1] - 1;
                    lrcpt[nbc] = lrcpt[nbc] + k;
                    lrcpt[nbc - 1] = lrcpt[nbc - 1] - k;
                }
            }

            // Runs only when the last carriage is exactly derlong long and the boundary before it
            // sits at a midpoint (odd index).
            if (lrcpt[nbc] == derlong & Indrec[nbc - 1] % 2 != 0)
            {
                k = posrec[Indrec[nbc + 1]] - posrec[Indrec[nbc - 1]];
                if ((lrcpt[nbc] - k) == (lrcpt[nbc - 1] + k))
                {
                    Indrec[nbc - 1] = Indrec[nbc - 1] + 1;
                    indcpt[nbc] = indcpt[nbc] - 1;
                    indcpt[nbc - 1] = indcpt[nbc - 1] + 1;
                    lrcpt[nbc] = lrcpt[nbc] - k;
                    lrcpt[nbc - 1] = lrcpt[nbc - 1] + k;
                }
            }
        }
    }
}
