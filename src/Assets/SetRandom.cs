/*
 * Constructing any instance sets the shared static random flag to true.
 */
using UnityEngine;

public class SetRandom {

    public static bool random;

    public SetRandom()
    {
        random = true;
    }
}
