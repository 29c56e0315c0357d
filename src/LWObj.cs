/*
 * Pairs an LWType with an optional vegId string; the one-argument constructor leaves vegId null.
 */
using UnityEngine;

public class LWObj{
    public LWType type;
    public string vegId;

    public LWObj(LWType t)
    {
        type = t;
    }

    public LWObj(LWType t, string veg)
    {
        type = t;
        vegId = veg;
    }
}
