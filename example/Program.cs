// The start: does Unity's part with the stand-in in stubs/. It builds a small scene with the
// project's scripts, sends what the engine would send, and prints what the scripts did.
using System;
using UnityEngine;

// Buildings: a group of two, each with its own material; the camera and a ball move through them.
BuildingTranslucenceGroup group = Add<BuildingTranslucenceGroup>("Buildings");
GameObject a = Building("A"), b = Building("B");
group.gameObject.SetActive(true);
GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
Collider cameraCollider = camera.AddComponent<BoxCollider>();
Collider ball = new GameObject("Ball").AddComponent<BoxCollider>();
a.SendMessage("OnTriggerEnter", ball);
ShowBuildings("ball enters A");
a.SendMessage("OnTriggerEnter", cameraCollider);
ShowBuildings("camera enters A");
a.SendMessage("OnTriggerExit", cameraCollider);
b.SendMessage("OnTriggerEnter", cameraCollider);
ShowBuildings("camera leaves A, enters B");

// Delay: two objects shown after 1 and 3 seconds; DelayChildren, enabled at 2 s, restarts the second.
Delay first = Add<Delay>("Delay1");
first.delayTime = 1;
first.gameObject.SetActive(true);
Delay second = Add<Delay>("Delay2");
second.delayTime = 3;
second.gameObject.SetActive(true);
DelayChildren children = Add<DelayChildren>("DelayChildren");
children.Children.Add(second);
Engine.Step(0);
for (int t = 1; t <= 5; t++)
{
    Engine.Step(1);
    if (t == 2)
        children.gameObject.SetActive(true);
    Console.WriteLine($"t={Time.time}s: Delay1 {State(first)}, Delay2 {State(second)}{(t == 2 ? " (DelayChildren enabled)" : "")}");
}

// Navigation layer masks.
int mask = ObjectNavLayer.addLayer(ObjectNavLayer.getDefaultMask(), ObjectNavLayer.LayerMask.WALKABLE_LAYER_PLAYER1);
mask = ObjectNavLayer.delLayer(mask, ObjectNavLayer.LayerMask.WALKABLE_LAYER_JUMP);
Console.WriteLine($"nav masks: default 0x{ObjectNavLayer.getDefaultMask():x}, full 0x{ObjectNavLayer.getFullMask():x}, default + PLAYER1 - JUMP 0x{mask:x}");

// Shader list: the project's shader and an empty slot.
ShadersList shaders = Add<ShadersList>("Shaders");
shaders.list = new[] { Shader.Find("JSWS/Mobile/AlphaBlend"), null };
shaders.gameObject.SetActive(true);
Console.WriteLine($"shader list: JSWS/Mobile/AlphaBlend -> {shaders.GetShader("JSWS/Mobile/AlphaBlend")?.name}, Unknown -> {shaders.GetShader("Unknown")?.name ?? "null"}");

// Curve point gizmo.
CurvePoint point = new GameObject("CurvePoint").AddComponent<CurvePoint>();
point.transform.position = new Vector3(1, 2, 3);
point.gameObject.SendMessage("OnDrawGizmos");

// A component on an inactive object, so its fields are filled before Awake, as when Unity loads a scene.
static T Add<T>(string name) where T : MonoBehaviour, new()
{
    GameObject go = new GameObject(name);
    go.SetActive(false);
    return go.AddComponent<T>();
}

GameObject Building(string name)
{
    GameObject go = new GameObject(name);
    go.transform.SetParent(group.transform);
    go.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = name, color = new Color(1, 1, 1, 1) } };
    return go;
}

void ShowBuildings(string what)
{
    Console.Write(what + ":");
    foreach (Renderer r in group.GetComponentsInChildren<Renderer>(true))
        Console.Write($" {r.gameObject.name} alpha {r.sharedMaterials[0].color.a} shader {r.sharedMaterials[0].shader?.name ?? "none"};");
    Console.WriteLine();
}

static string State(Delay delay)
{
    return delay.gameObject.activeSelf ? "shown" : "hidden";
}
