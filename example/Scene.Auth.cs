// Builds the account screen of the scene.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The account screen: UIAuthManager and its five panels.
    /// </summary>
    static void BuildAuth(Transform canvas)
    {
        UIAuthManager manager = Make("Auth", canvas).AddComponent<UIAuthManager>();
        foreach (FieldInfo field in typeof(UIAuthManager).GetFields())
        {
            field.SetValue(manager, Make(field.Name, manager.transform));
        }
    }
}
