using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    // A component on an inactive object, so its fields are filled before Awake, as Unity loads a scene.
    static T Inactive<T>() where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// One fresh opaque material per building; blue 0.75 lets a test confirm channels other than
    /// alpha survive.
    /// </summary>
    static Material Building(GameObject go)
    {
        Material m = new Material { color = new Color(0.25f, 0.5f, 0.75f, 1) };
        go.AddComponent<Renderer>().sharedMaterials = new[] { m };
        return m;
    }

    static Collider Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();
    }

    [Fact]
    public void BuildingIsTranslucentWhileTheCameraIsInside()
    {
        GameObject building = new GameObject("Building");
        Material m = Building(building);
        building.AddComponent<BuildingTranslucence>();

        // A collider not tagged MainCamera leaves the material untouched.
        building.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.Equal(1, m.color.a);
        Assert.Null(m.shader);

        building.SendMessage("OnTriggerEnter", Tagged("MainCamera"));
        Assert.Equal(0.3f, m.color.a);
        Assert.Equal(0.75f, m.color.b);
        Assert.Equal("JSWS/Mobile/AlphaBlend", m.shader.name);

        // A new collider object with the same tag is used for the exit, so the test expects
        // matching by tag, not by instance.
        building.SendMessage("OnTriggerExit", Tagged("MainCamera"));
        Assert.Equal(1, m.color.a);
        Assert.Null(m.shader);
    }

    [Fact]
    public void GroupGivesEachChildItsOwnTranslucence()
    {
        BuildingTranslucenceGroup group = Inactive<BuildingTranslucenceGroup>();
        // If this name differs from the script's field, GetField returns null and SetValue throws.
        typeof(BuildingTranslucenceGroup).GetField("_translucenceAphla", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(group, 0.5f);
        GameObject first = new GameObject("First"), second = new GameObject("Second");
        first.transform.SetParent(group.transform);
        second.transform.SetParent(group.transform);
        Material firstMaterial = Building(first), secondMaterial = Building(second);
        group.gameObject.SetActive(true);

        // Expected: one BuildingTranslucence per child, in child order, indexed 0 and 1, each
        // carrying the group's 0.5.
        BuildingTranslucence[] items = group.GetComponentsInChildren<BuildingTranslucence>(true);
        Assert.Equal(new[] { first, second }, items.Select(i => i.gameObject));
        Assert.Equal(new[] { 0, 1 }, items.Select(i => i.index));
        Assert.All(items, i => Assert.Equal(0.5f, i.translucenceAphla));

        // Only the entered child's material changes; the second keeps alpha 1 and no shader.
        first.SendMessage("OnTriggerEnter", Tagged("MainCamera"));
        Assert.Equal(0.5f, firstMaterial.color.a);
        Assert.Equal(1, secondMaterial.color.a);
        Assert.Null(secondMaterial.shader);
        first.SendMessage("OnTriggerExit", Tagged("MainCamera"));
        Assert.Equal(1, firstMaterial.color.a);

        // The object is active here, so AddComponent runs Awake and OnEnable at once; with no
        // children the group's own object is expected to get the single BuildingTranslucence.
        GameObject alone = new GameObject("Alone");
        alone.AddComponent<BuildingTranslucenceGroup>();
        Assert.Equal(alone, Assert.Single(alone.transform.GetComponentsInChildren<BuildingTranslucence>(true)).gameObject);
    }

    [Fact]
    public void DelayShowsTheObjectOnceDelayTimeHasPassed()
    {
        Delay delay = Inactive<Delay>();
        delay.delayTime = 2;
        delay.gameObject.SetActive(true);
        // Step(0) runs Start; the object is then expected hidden, still hidden 1.5 s later, and
        // shown at 2.5 s, past the 2 s delay.
        Engine.Step(0);
        Assert.False(delay.gameObject.activeSelf);
        Engine.Step(1.5f);
        Assert.False(delay.gameObject.activeSelf);
        Engine.Step(1);
        Assert.True(delay.gameObject.activeSelf);
    }

    [Fact]
    public void EnablingDelayChildrenRestartsTheirDelay()
    {
        Delay child = Inactive<Delay>();
        child.delayTime = 2;
        child.gameObject.SetActive(true);
        DelayChildren parent = Inactive<DelayChildren>();
        parent.Children.Add(child);
        Engine.Step(0);
        Engine.Step(1);

        // The child's 2 s delay began at Step(0) and 1 s has passed; after enabling the parent,
        // 1.5 s more (2.5 s in all, past the first deadline) still leaves it hidden, so the delay
        // must have restarted.
        parent.gameObject.SetActive(true);
        Engine.Step(1.5f);
        Assert.False(child.gameObject.activeSelf);
        Engine.Step(1);
        Assert.True(child.gameObject.activeSelf);
    }

    [Fact]
    public void NavLayerMasksAddAndRemoveSingleBits()
    {
        Assert.Equal(7, ObjectNavLayer.getDefaultMask());
        Assert.Equal(0x7ffff, ObjectNavLayer.getFullMask());
        // PLAYER28 is expected at bit 30, so 7 becomes 7 | 0x40000000.
        int mask = ObjectNavLayer.addLayer(7, ObjectNavLayer.LayerMask.WALKABLE_LAYER_PLAYER28);
        Assert.Equal(7 | 1 << 30, mask);
        Assert.Equal(mask, ObjectNavLayer.addLayer(mask, ObjectNavLayer.LayerMask.WALKABLE_LAYER_JUMP));
        // Removing JUMP from 7 leaves 3, placing JUMP at value 4; removing PLAYER1 leaves 7, so
        // PLAYER1 is outside the low three bits.
        Assert.Equal(3, ObjectNavLayer.delLayer(7, ObjectNavLayer.LayerMask.WALKABLE_LAYER_JUMP));
        Assert.Equal(7, ObjectNavLayer.delLayer(7, ObjectNavLayer.LayerMask.WALKABLE_LAYER_PLAYER1));
    }

    [Fact]
    public void ShadersListFindsShadersByName()
    {
        Shader first = new Shader { name = "Same" }, last = new Shader { name = "Same" };
        Shader project = Shader.Find("JSWS/Mobile/AlphaBlend");
        ShadersList shaders = Inactive<ShadersList>();
        shaders.list = new[] { first, null, project, last };
        shaders.gameObject.SetActive(true);

        // Two distinct shaders share a name around a null slot: the later entry is expected to win
        // and the null to be skipped.
        Assert.Same(last, shaders.GetShader("Same"));
        Assert.Same(project, shaders.GetShader("JSWS/Mobile/AlphaBlend"));
        Assert.Null(shaders.GetShader("Unknown"));
    }

    [Fact]
    public void CurvePointDrawsItsIconAtItsPosition()
    {
        CurvePoint point = new GameObject("Point").AddComponent<CurvePoint>();
        point.transform.position = new Vector3(1, 2, 3);
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // DrawIcon reports by printing, and only when the icon file exists in the Gizmos folder
        // beside the program, so output is captured here.
        Console.SetOut(output);
        point.gameObject.SendMessage("OnDrawGizmos");
        Console.SetOut(console);
        Assert.Equal("icon Aperture_CurvePoint.tiff at (1, 2, 3)", output.ToString().Trim());
    }
}
