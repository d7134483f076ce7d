/*
 * Serializable data of save fields: two flags, an XP count and a five-slot challenge board.
 */
using UnityEngine;
using System;

[Serializable]
public class SaveClass
{
    public bool NoAds;
    public bool BoughtMaxLevel;
    public int SavedXP;
    public int[] SavedChallengeBoard = new int[5];
}
