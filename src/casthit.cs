/*
 * Holds one cast result: an index, a distance and a name.
 */
using System;
using UnityEngine;


internal struct casthit
{
    public int index;
    public float distance;
    public String name;
}
