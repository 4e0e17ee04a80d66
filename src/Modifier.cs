/*
 * A serializable pair of a kind, fear or damage, and a float value.
 */
using UnityEngine;
using System;

[Serializable]
public class Modifier
{
    public enum ModiferKind
    {
        FEAR,
        DAMAGE
    };

    public ModiferKind kind;
    public float value;
}
