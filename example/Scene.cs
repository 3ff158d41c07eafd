using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part for the game's scripts: builds the one scene they expect, sends them Awake, Start
// and Update as the engine does, and calls their public methods as a button's OnClick would.
public class Scene
{
    static readonly Type[] scripts = { typeof(Preferences), typeof(StoreController), typeof(AdsController),
        typeof(Purchaser), typeof(PurchaserIAPComp), typeof(Score), typeof(Skin) };

    // Shown only when a script opens them
    static readonly string[] hidden = { "noAdsPanel", "restorePurchaseTruePanel", "restorePurchaseFalsePanel", "scoreCombo" };

    MonoBehaviour[] components;

    public Scene()
    {
        components = scripts.Select(type => (MonoBehaviour)new GameObject(type.Name).AddComponent(type)).ToArray();
        foreach (MonoBehaviour component in components)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                object value = Inspector(field);
                if (value != null)
                {
                    field.SetValue(component, value);
                }
            }
        }
        Send("Awake");
        Send("Start");
    }

    // What the Inspector assigns to a field: a blank placeholder for art, a GameObject for the rest,
    // with the component that the scripts look up on it.
    static object Inspector(FieldInfo field)
    {
        string name = field.Name;
        if (field.FieldType == typeof(Sprite))
        {
            return new Sprite { name = name };
        }
        if (field.FieldType == typeof(Texture))
        {
            return new Texture { name = name };
        }
        if (field.FieldType == typeof(GameObject))
        {
            GameObject gameObject = new GameObject(name);
            gameObject.SetActive(!hidden.Contains(name));
            Type component = name.StartsWith("alphaButton") ? typeof(Image)
                : name.StartsWith("playerButton") || name.StartsWith("dropButton") ? typeof(SpriteRenderer)
                : name == "scoreCombo" ? typeof(Text) : null;
            if (component != null)
            {
                gameObject.AddComponent(component);
            }
            return gameObject;
        }
        if (field.FieldType.IsSubclassOf(typeof(Component)))
        {
            return new GameObject(name).AddComponent(field.FieldType);
        }
        return null;
    }

    // Sends a message, such as Start or one frame's Update, to every script that has it.
    public void Send(string message)
    {
        foreach (MonoBehaviour component in components)
        {
            component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)
                ?.Invoke(component, null);
        }
    }

    // Calls "Component.Method" or "Component.Method argument" as a button's OnClick would, then runs
    // one frame. False when there is no such public method taking nothing or that one string.
    public bool Call(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string[] names = words.Length > 0 ? words[0].Split('.') : new string[0];
        MonoBehaviour component = names.Length == 2 ? components.FirstOrDefault(script => script.GetType().Name == names[0]) : null;
        Type[] parameters = words.Length == 2 ? new[] { typeof(string) } : Type.EmptyTypes;
        MethodInfo method = component?.GetType().GetMethod(names[1], BindingFlags.Public | BindingFlags.Instance, parameters);
        if (method == null)
        {
            return false;
        }
        method.Invoke(component, words.Skip(1).ToArray());
        Send("Update");
        return true;
    }
}
