/*
 * Turns play events into one log line each through the private Write. The nested classes group
 * events by category, and each public method passes its category, its event name and its arguments
 * joined by spaces.
 */
using UnityEngine;

/// <summary>
/// Play statistics for the operators; each record is written to the log.
/// </summary>
public class OSSLog
{
    private static void Write(string strCategory, string strEvent, string strParams)
    {
        // For example, Level.End(normal, 101, true) logs "OSSLog Level.End normal 101 True".
        Debug.Log("OSSLog " + strCategory + "." + strEvent + " " + strParams);
    }

    public class Level
    {
        public enum ELevelType
        {
            normal,
            advanced,
            challenge,
        }

        public static void End(ELevelType eType, int nLevelId, bool bWin)
        {
            // The enum prints its declared lower-case name, and bWin prints as True or False.
            Write("Level", "End", eType + " " + nLevelId + " " + bWin);
        }
    }

    public class Friends
    {
        public static void DonateEnergy()
        {
            // With no parameters the record ends in a trailing space after the event name.
            Write("Friends", "DonateEnergy", string.Empty);
        }

        public static void GetFriendshipPoint(int nNum)
        {
            Write("Friends", "GetFriendshipPoint", nNum.ToString());
        }
    }

    public class Card
    {
        public static void CardAdvancementInTroops(int nAdv1, int nAdv2, int nAdv3, int nAdv4, int nAdv5)
        {
            Write("Card", "CardAdvancementInTroops", nAdv1 + " " + nAdv2 + " " + nAdv3 + " " + nAdv4 + " " + nAdv5);
        }

        public static void CardAdvancementInFollowers(int[] arrAdvances)
        {
            Write("Card", "CardAdvancementInFollowers", string.Join(" ", arrAdvances));
        }
    }

    public class Tech
    {
        public static void UpgradePercent(int nSpear, int nBow, int nCavalry)
        {
            Write("Tech", "UpgradePercent", nSpear + " " + nBow + " " + nCavalry);
        }
    }
}
