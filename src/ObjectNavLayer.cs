/*
 * Defines single-bit navigation layer flags, a per-object chosen layer, and static helpers that
 * build and edit masks as plain ints.
 */
using UnityEngine;

[AddComponentMenu("Scripts/ObjectNavLayer")] 
public class ObjectNavLayer : MonoBehaviour 
{
    /// <summary>
    /// Here LayerMask means this enum, not UnityEngine.LayerMask; each member is a distinct bit.
    /// </summary>
    public enum LayerMask
    {
        WALKABLE_LAYER_DEFAULT = 1 << 0,
        WALKABLE_LAYER_NOTWALKABLE = 1 << 1,
        WALKABLE_LAYER_JUMP = 1 << 2,
        WALKABLE_LAYER_PLAYER1 = 1 << 3,
        WALKABLE_LAYER_PLAYER2 = 1 << 4,
        WALKABLE_LAYER_PLAYER3 = 1 << 5,
        WALKABLE_LAYER_PLAYER4 = 1 << 6,
        WALKABLE_LAYER_PLAYER5 = 1 << 7,
        WALKABLE_LAYER_PLAYER6 = 1 << 8,
        WALKABLE_LAYER_PLAYER7 = 1 << 9,
        WALKABLE_LAYER_PLAYER8 = 1 << 10,
        WALKABLE_LAYER_PLAYER9 = 1 << 11,
        WALKABLE_LAYER_PLAYER10 = 1 << 12,
        WALKABLE_LAYER_PLAYER11 = 1 << 13,
        WALKABLE_LAYER_PLAYER12 = 1 << 14,
        WALKABLE_LAYER_PLAYER13 = 1 << 15,
        WALKABLE_LAYER_PLAYER14 = 1 << 16,
        WALKABLE_LAYER_PLAYER15 = 1 << 17,
        WALKABLE_LAYER_PLAYER16 = 1 << 18,
        WALKABLE_LAYER_PLAYER17 = 1 << 19,
        WALKABLE_LAYER_PLAYER18 = 1 << 20,
        WALKABLE_LAYER_PLAYER19 = 1 << 21,
        WALKABLE_LAYER_PLAYER20 = 1 << 22,
        WALKABLE_LAYER_PLAYER21 = 1 << 23,
        WALKABLE_LAYER_PLAYER22 = 1 << 24,
        WALKABLE_LAYER_PLAYER23 = 1 << 25,
        WALKABLE_LAYER_PLAYER24 = 1 << 26,
        WALKABLE_LAYER_PLAYER25 = 1 << 27,
        WALKABLE_LAYER_PLAYER26 = 1 << 28,
        WALKABLE_LAYER_PLAYER27 = 1 << 29,
        WALKABLE_LAYER_PLAYER28 = 1 << 30,
    }

    /// <summary>
    /// No member equals 0, so the default holds no layer.
    /// </summary>
    public LayerMask NavLayer = 0;
    public bool layerSwitch = false;

    public static int getDefaultMask()
    {
        // Distinct bits summed equal their OR: 4 + 2 + 1 = 7.
        return (int)LayerMask.WALKABLE_LAYER_JUMP + (int)LayerMask.WALKABLE_LAYER_NOTWALKABLE + (int)LayerMask.WALKABLE_LAYER_DEFAULT;      // 默认导航层
    }
    public static int getFullMask()
    {
        // A fixed literal, independent of the enum members.
        return 0x7ffff; 
    }

    public static int addLayer(int val, LayerMask mask)
    {
        // Sets the bit: 1 plus WALKABLE_LAYER_JUMP gives 5; an already set bit leaves val
        // unchanged.
        return val | (int)mask;
    }

    public static int delLayer(int val, LayerMask mask)
    {
        // Clears only that bit: 7 minus WALKABLE_LAYER_NOTWALKABLE gives 5; an absent bit changes
        // nothing.
        return val & (~(int)mask);
    }
}
