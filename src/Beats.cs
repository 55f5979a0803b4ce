/*
 * Keeps seven fixed integer patterns as static arrays and, when Awake runs, gathers them into the
 * static beats list in declaration order, so beats[i] holds beat_i. Until a Beats component has
 * woken, beats is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Beats : MonoBehaviour
{
	//THIS IS THE PATTERN EVERY BEAT

    public static readonly int[] beat_0 = { 1, 1, 3, 8, 7, 1, 1, 4, 1, 7, 1, 3, 8, 9, 1, 3};
    public static readonly int[] beat_1 = { 1, 1, 3, 3, 2, 9, 3, 5, 2, 2, 1, 7, 3, 3, 1, 3 };
    public static readonly int[] beat_2 = { 1, 8, 1, 3, 7, 2, 1, 6, 9, 2, 1, 3, 1, 8, 1, 3 };
    public static readonly int[] beat_3 = { 1, 1, 7, 3, 2, 9, 2, 4, 1, 3, 7, 3, 2, 2, 2, 3 };
    public static readonly int[] beat_4 = { 1, 2, 3, 2, 9, 3, 3, 5, 1, 2, 3, 9, 2, 3, 3 };
    public static readonly int[] beat_5 = { 1, 3, 2, 7, 2, 2, 9, 6, 1, 8, 2, 2, 9, 3, 2, 2 };
    public static readonly int[] beat_6 = { 1, 1, 1, 3, 2, 7, 2, 4, 1, 8, 9, 3, 2, 2, 2, 3 };

	//GENERATE THE PATTERN OF EVERY LEVEL
    public static List<int[]> beats;

    void Awake()
    {
        // Assigning a fresh list on each Awake means a second Beats instance replaces the list
        // rather than appending seven more patterns.
        beats = new List<int[]>();
        beats.Add(beat_0);
        beats.Add(beat_1);
        beats.Add(beat_2);
        beats.Add(beat_3);
        beats.Add(beat_4);
        beats.Add(beat_5);
        beats.Add(beat_6);
    }



}
