// Builds the admin screen of the scene.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The admin screen: UIAdminManager and its seven panels.
    /// </summary>
    static void BuildAdmin(Transform canvas)
    {
        UIAdminManager manager = Make("Admin", canvas).AddComponent<UIAdminManager>();
        foreach (FieldInfo field in typeof(UIAdminManager).GetFields())
        {
            field.SetValue(manager, Make(field.Name, manager.transform));
        }
    }
}
