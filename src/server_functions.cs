/*
 * Static helpers for match setup: arrays of three-character piece codes grouped into stages,
 * builder methods that turn a count into a level string, a rating-change formula and a mode
 * picker. Each builder starts with a three-digit prefix and appends count codes, each drawn
 * uniformly by index from the array assigned to the current position range, so a string is 3 + 3 ×
 * count characters long. Duplicate entries in an array make that code more likely. No state is
 * held beyond the static arrays; randomness comes from UnityEngine.Random.
 */
using UnityEngine;
using System;

public class server_functions
{
    /// <summary>
    /// Each array is a pool of codes; a builder picks from a pool uniformly by index.
    /// </summary>
    public static String[] normal1 = { "002", "010", "018", "026" ,"034","042","050","118" ,"150","160"};
    public static String[] normal2 = { "003", "011", "019", "027", "035", "043","051","119",
        "151","161","124","125","126","131","137","143"};
    public static String[] normal3 = { "004", "012", "020", "028", "036", "044","052","058","064","070","076","120"
        ,"124","125" ,"127","132","138","144","152","162"};
    public static String[] normal4 = { "005", "013", "021", "029", "037", "045","053","059","065","071","077","083","089","095","101","107","113",
        "121","163","153","128","133","139","145","124" ,"125"};
    public static String[] normal5 = { "006", "014", "022", "030","054","060","066","072","078","084","090","096","102","108","114","122",
        "129","134","140","146","154" ,"164"};
    public static String[] normal6 = { "023", "031", "061","067","073","079","085","091","097","103","109","115", "130" ,
        "135" ,"141" ,"147" ,"155","165" };
    /// <summary>
    /// hard1 holds the same 26 codes as normal4 in another order, and hard2 and hard3 match normal5
    /// and normal6 exactly, so picks from each pair have the same distribution.
    /// </summary>
    public static String[] hard1 = { "005", "013", "021", "029", "037", "045","053","059","065","071","077","083","089","095","101","107",
        "113","121","124" ,"125" ,"128","133","139","145","153","163"};
    public static String[] hard2 ={ "006", "014", "022", "030","054","060","066","072","078","084","090","096","102","108","114","122",
        "129","134","140","146","154" ,"164" };
    public static String[] hard3 = { "023", "031", "061","067","073","079","085","091","097","103","109","115" , 
        "130" ,"135" ,"141" ,"147" ,
        "155","165" };
    /// <summary>
    /// Pillar pools of two codes each, so every pick is an even toss between them.
    /// </summary>
    public static String[] pillar1 = { "149", "159" };
    public static String[] pillar2 = { "150", "160" };
    public static String[] pillar3 = { "151", "161" };
    public static String[] pillar4 = { "152", "162" };
    public static String[] pillar5 = { "153", "163" };
    public static String[] pillar6 = { "154", "164" };
    public static String[] pillar7 = { "155", "165" };
    public static String[] pillar8 = { "156", "166" };

    public static String[] wall1 = { "168", "186"};
    public static String[] wall2 = { "169", "187" ,"175","181"};
    public static String[] wall3 = { "170", "188", "182", "176" };
    /// <summary>
    /// Repeated codes weight the draw: in wall4, 177 and 183 each come up 2 times in 6, while 171
    /// and 189 come up 1 in 6.
    /// </summary>
    public static String[] wall4 = { "171", "189", "177", "177", "183", "183" };
    /// <summary>
    /// wall5 has eight entries, so 184 and 178 are drawn 3 times in 8 each and 172 and 190 once in
    /// 8.
    /// </summary>
    public static String[] wall5 = { "172", "190", "184", "184", "184", "178", "178", "178" };
    public static String[] wall6 = { "179", "185" };

    public static String[] invis1 = { "001", "009", "017", "025","033", "041","049","117","149","159" };
    public static String[] invis2 = { "001", "009", "017", "025","033", "041","049" ,"057" ,"063" ,"069" ,"075" ,"117","136" ,"142" ,
        "149","159" };
    public static String[] invis3 = { "001", "009", "017", "025","041","049","057", "063", "069", "075", "081", "087", "093", "099", "105", "111" , "117","136" ,"142" ,
        "149","159" , "033"};
    public static String[] invis4 = { "057", "063", "069", "075", "081", "087", "093", "099", "105", "111" , "136" ,"142" , 
        "149","159" , "117"};
    public static String[] dark1 = { "001", "009", "017", "025" , "041" , "049" , "149","159"};
    public static String[] dark2 = { "001", "009", "017", "025","033", "041", "049","057", "063", "069", "075" , "124" , "125" , "136" ,"142" ,
        "149","159" };
    public static String[] dark3 = { "001", "009", "017", "025", "033", "041", "049" , "057", "063", "069", "075" , "081", "087", "093", "099", "105", "111" , "124" , "125" , "136" ,"142" , "149","159" };
    public static String[] dark4 = { "057", "063", "069", "075", "081", "087", "093", "099", "105", "111" , "124" , "125" , "136" ,"142" , 
        "149","159" };
    public static String[] spin1 = { "001", "009", "017", "025","033", "041","049","117" ,"149","159" ,"124" ,"125" };
    public static String[] spin2 = { "001", "009", "017", "025","033", "041","049"  ,"057" ,"063" ,"069" ,"075" , "117" ,"124" ,"125" , 
        "149","159" };
    public static String[] spin3 = { "001", "009", "017", "025","033", "041","049" , "057", "063", "069", "075" , "081", "087", "093", "099", "105", "111"  ,"117" , "124" , "125" , 
        "149","159" };
    public static String[] spin4 = { "057", "063", "069", "075", "081", "087", "093", "099", "105", "111"  ,"117" ,"124" , "125" , 
        "149","159" };
    public static String[] inverse1 = { "192", "199" };
    public static String[] inverse2 = { "193" , "200" };
    public static String[] inverse3 = { "194" , "201" };
    public static String[] inverse4 = { "195" , "202" };
    public static String[] inverse5 = { "196" , "203" };
    public static String[] inverse6 = { "197" , "204"};
    public static String[] inverse7 = { "198" , "205" };


    /// <summary>
    /// Returns a uniform integer from 0 to size - 1, since the int overload of Random.Range
    /// excludes its maximum; size 0 returns 0.
    /// </summary>
    public static int rand(int size)
    {
        return UnityEngine.Random.Range(0, size);
    }
    /// <summary>
    /// Prefix 905, then count codes: positions 0 to 29 from normal2, 30 to 59 from hard1, 60 to 89
    /// from hard2 and the rest from hard3. For count 40 that is 30 normal2 codes and 10 hard1
    /// codes, 123 characters in all; count 0 or less returns just the prefix.
    /// </summary>
    public static string buildHard(int count)
    {
        String returnString = "905";
        for(int i=0;i<count;i++)
        {
            if(i < 30)
            {
                returnString += normal2[rand(normal2.Length)];
            }
            else if(i < 60)
            {
                returnString += hard1[rand(hard1.Length)];
            }
            else if(i < 90)
            {
                returnString += hard2[rand(hard2.Length)];
            }
            else
            {
                returnString += hard3[rand(hard3.Length)];
            }
        }
        return returnString;
    }
    /// <summary>
    /// Prefix 910, then 15 codes from each of pillar1 to pillar7 in turn, with positions from 105
    /// on still drawing from pillar7. For count 20, positions 0 to 14 use pillar1 and 15 to 19
    /// pillar2, giving 63 characters.
    /// </summary>
    public static string buildPillar(int count)
    {
        String returnString = "910";
        for (int i = 0; i < count; i++)
        {
            if (i < 15)
            {
                returnString += pillar1[rand(pillar1.Length)];
            }
            else if (i < 30)
            {
                returnString += pillar2[rand(pillar2.Length)];
            }
            else if (i < 45)
            {
                returnString += pillar3[rand(pillar3.Length)];
            }
            else if (i < 60)
            {
                returnString += pillar4[rand(pillar4.Length)];
            }
            else if (i < 75)
            {
                returnString += pillar5[rand(pillar5.Length)];
            }
            else if (i < 90)
            {
                returnString += pillar6[rand(pillar6.Length)];
            }
            else if (i < 105)
            {
                returnString += pillar7[rand(pillar7.Length)];
            }
            else
            {
                returnString += pillar7[rand(pillar7.Length)];

            }
        }
        return returnString;
    }
    /// <summary>
    /// Builds exactly as buildHard does: the same 905 prefix and the same normal2, hard1, hard2,
    /// hard3 schedule.
    /// </summary>
    public static string buildWall(int count)
    {
        String returnString = "905";
        for (int i = 0; i < count; i++)
        {
            if (i < 30)
            {
                returnString += normal2[rand(normal2.Length)];
            }
            else if (i < 60)
            {
                returnString += hard1[rand(hard1.Length)];
            }
            else if (i < 90)
            {
                returnString += hard2[rand(hard2.Length)];
            }
            else
            {
                returnString += hard3[rand(hard3.Length)];
            }
        }
        return returnString;
    }
    /// <summary>
    /// Same prefix and draw schedule as buildHard.
    /// </summary>
    public static string buildInvis(int count)
    {
        String returnString = "905";
        for (int i = 0; i < count; i++)
        {
            if (i < 30)
            {
                returnString += normal2[rand(normal2.Length)];
            }
            else if (i < 60)
            {
                returnString += hard1[rand(hard1.Length)];
            }
            else if (i < 90)
            {
                returnString += hard2[rand(hard2.Length)];
            }
            else
            {
                returnString += hard3[rand(hard3.Length)];
            }
        }
        return returnString;
    }
    /// <summary>
    /// Same prefix and draw schedule as buildHard.
    /// </summary>
    public static string buildDark(int count)
    {
        String returnString = "905";
        for (int i = 0; i < count; i++)
        {
            if (i < 30)
            {
                returnString += normal2[rand(normal2.Length)];
            }
            else if (i < 60)
            {
                returnString += hard1[rand(hard1.Length)];
            }
            else if (i < 90)
            {
                returnString += hard2[rand(hard2.Length)];
            }
            else
            {
                returnString += hard3[rand(hard3.Length)];
            }
        }
        return returnString;
    }
    /// <summary>
    /// Same prefix and draw schedule as buildHard.
    /// </summary>
    public static string buildSpin(int count)
    {
        String returnString = "905";
        for (int i = 0; i < count; i++)
        {
            if (i < 30)
            {
                returnString += normal2[rand(normal2.Length)];
            }
            else if (i < 60)
            {
                returnString += hard1[rand(hard1.Length)];
            }
            else if (i < 90)
            {
                returnString += hard2[rand(hard2.Length)];
            }
            else
            {
                returnString += hard3[rand(hard3.Length)];
            }
        }
        return returnString;
    }
    /// <summary>
    /// Same prefix and draw schedule as buildHard.
    /// </summary>
    public static string buildInverse(int count)
    {
        String returnString = "905";
        for (int i = 0; i < count; i++)
        {
            if (i < 30)
            {
                returnString += normal2[rand(normal2.Length)];
            }
            else if (i < 60)
            {
                returnString += hard1[rand(hard1.Length)];
            }
            else if (i < 90)
            {
                returnString += hard2[rand(hard2.Length)];
            }
            else
            {
                returnString += hard3[rand(hard3.Length)];
            }
        }
        return returnString;
    }
    /// <summary>
    /// Returns the signed rating change for one match: a base size set by the player's own rank,
    /// negated on a loss, plus an adjustment from the rank gap.
    /// </summary>
    public static int rankChange(int selfRank,int enemyRank,bool hasWon)
    {
        int change = 0;

        if (selfRank > 8000)
            change = 15;

        else if (selfRank < 2000)
            change = 35;
        else
        {
            // Integer math multiplies before dividing, so rank 5000 gives 35 - 60000 / 6000 = 25,
            // and the ends meet the fixed values: 2000 gives 35 and 8000 gives 15.
            change = 35 - (selfRank - 2000) * 20 / 6000;
        }
        if (!hasWon)
            change *= -1;
        // The cast truncates toward zero: an enemy 7500 above gives 1.5, so 1, and 7500 below
        // gives -1; gaps under 5000 either way add nothing.
        int sub = (int)((enemyRank - selfRank) * 0.0002f);
        // Only the downward adjustment is capped, at -10. For example, rank 5000 beating rank
        // 12500 gets 25 + 1 = 26, and losing to it gets -25 + 1 = -24.
        if (sub >= -10)
            change += sub;
        else
        {
            change -= 10;
        }

        return change;
    }
    /// <summary>
    /// Returns the name of a mode flagged 1 in both strings, picked uniformly among the shared
    /// ones. Index i of the strings maps to s[i], so modes1 should be at most seven characters and
    /// modes2 at least as long as modes1. For example, 1010000 and 1110000 share hard and wall,
    /// each returned half the time.
    /// </summary>
    public static string calculateMode(string modes1,string modes2)
    {
        string res = "";
        int cnt = 0;
        string[] s = new string[7] { "hard", "pillar", "wall", "invis", "dark", "spin" , "inverse" };
        for(int i=0;i<modes1.Length;i++)
        {
            if(modes1[i]=='1' && modes2[i] == '1')
            {
                res += "1";
                cnt++;
            }
            else
            {
                res += "0";
            }
        }
        // With no shared modes cnt is 0 and rand returns 0, but the loop below finds no 1 and
        // falls through to the empty result.
        int num = rand(cnt);
        for(int i=0;i<res.Length;i++)
        {
            if(res[i]=='1')
            {
                // num counts down past each shared mode, so num = 1 skips the first shared mode
                // and returns the second.
                if(num==0)
                {
                    return s[i];
                }
                num--;
            }
        }
        return "";
    }
}
