// Turns a typed line into the call that a bound button, input field, dropdown or slider makes, then
// runs one frame. Lines: call, type, show, click, wait (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Marks mistakes in the typed line: Execute prints only their message, while any other
    /// exception is printed with its type name.
    /// </summary>
    class CommandException : Exception
    {
        public CommandException(string message) : base(message) { }
    }

    public static void Execute(string line, TextWriter output)
    {
        // At most three words, so the last one keeps its inner spaces: "type Main._inputName New
        // York" gives the value "New York".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        // A blank line returns here without running the frame at the end.
        if (words.Length == 0) return;
        try
        {
            string argument = words.Length > 2 ? words[2] : null;
            switch (words[0])
            {
                case "call": Call(Target(words), argument); break;
                case "type": Type(Target(words), argument ?? throw new CommandException("missing value")); break;
                case "show": Show(Target(words), output); break;
                case "click": Click(Target(words)); break;
                case "wait":
                    // Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames
                    // here and one more at the end. A bad number throws FormatException, which the
                    // second catch prints.
                    int frames = (int)Math.Round(double.Parse(words.Length > 1 ? words[1] : throw new CommandException("missing seconds"), CultureInfo.InvariantCulture) * 60);
                    for (int i = 0; i < frames; i++) Engine.RunFrame();
                    break;
                default: throw new CommandException("unknown command " + words[0]);
            }
        }
        catch (CommandException e)
        {
            output.WriteLine("error: " + e.Message);
        }
        catch (Exception e)
        {
            // A method called through reflection throws TargetInvocationException, and its inner
            // exception is the one the script raised.
            Exception inner = e is TargetInvocationException ? e.InnerException : e;
            output.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message);
        }
        // Every non-blank line, failed or not, ends with one frame, so Start of objects the
        // command activated and the Updates run before the next line.
        Engine.RunFrame();
    }

    /// <summary>
    /// A parsed target: Member is empty when the text has no ".member", and Element is -1 when
    /// there is no [n] after the member.
    /// </summary>
    class Reference
    {
        public Component Component;
        public string Label;
        public string Member;
        public int Element = -1;
    }

    /// <summary>Component[i].member: the i-th live instance of that component type, in creation order.</summary>
    static Reference Target(string[] words)
    {
        // Type[index].member[element], both indexes optional: "Main.OpenSettings" gives Main[0],
        // member OpenSettings, element -1.
        Match m = Regex.Match(words.Length > 1 ? words[1] : "", @"^(\w+)(?:\[(\d+)\])?(?:\.(\w+)(?:\[(\d+)\])?)?$");
        if (!m.Success) throw new CommandException("missing or bad target");
        int index = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
        // Matches the exact class name, not a base class; an index past the last instance gives
        // null.
        Component component = Engine.AllComponents.Where(c => c.GetType().Name == m.Groups[1].Value).ElementAtOrDefault(index);
        if (component == null) throw new CommandException("unknown component " + m.Groups[1].Value + "[" + index + "]");
        return new Reference { Component = component, Label = m.Groups[1].Value + "[" + index + "]", Member = m.Groups[3].Value, Element = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : -1 };
    }

    static void Call(Reference target, string argument)
    {
        // A button may be bound to the component's GameObject itself.
        if (target.Member == "SetActive")
        {
            target.Component.gameObject.SetActive(bool.Parse(argument ?? throw new CommandException("missing argument")));
            return;
        }
        // With no argument, the method may take nothing or only optional parameters; with one, it
        // must take exactly one. The first public instance match in reflection order wins.
        int count = argument == null ? 0 : 1;
        MethodInfo method = target.Component.GetType().GetMethods()
            .Where(mi => mi.Name == target.Member && !mi.IsStatic)
            .FirstOrDefault(mi => mi.GetParameters().Length == count || count == 0 && mi.GetParameters().All(p => p.IsOptional));
        if (method == null) throw new CommandException("no method " + target.Member + " taking " + count + " argument(s) on " + target.Label);
        // The text is converted with the invariant culture, so "2.5" fits a float parameter; a
        // type Convert.ChangeType can't reach, such as an enum, throws and is printed by Execute.
        object[] values = method.GetParameters().Select(p => count == 1 ? Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        method.Invoke(target.Component, values);
    }

    /// <summary>The field's value, or one element of it: Main._inputCostsHousing[4].</summary>
    static object FieldValue(Reference target)
    {
        // Walks up the base types because DeclaredOnly finds private fields only on the class
        // declaring them; the most derived match wins.
        for (System.Type t = target.Component.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(target.Member, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f == null) continue;
            object value = f.GetValue(target.Component);
            if (target.Element < 0) return value;
            // Arrays and List<T> both count as IList; an index beyond the end becomes a
            // CommandException.
            if (value is IList list && target.Element < list.Count) return list[target.Element];
            throw new CommandException("no element " + target.Element + " in " + target.Member);
        }
        throw new CommandException("no field " + target.Member + " on " + target.Label);
    }

    static void Type(Reference target, string value)
    {
        object element = FieldValue(target);
        // A toggle takes true or false, a dropdown an option index and a slider an
        // invariant-culture number.
        if (element is InputField input) input.text = value;
        else if (element is Toggle toggle) toggle.isOn = bool.Parse(value);
        else if (element is Dropdown dropdown) dropdown.value = int.Parse(value);
        else if (element is Slider slider) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        else throw new CommandException(target.Member + " is not an input field, toggle, dropdown or slider");
    }

    static void Show(Reference target, TextWriter output)
    {
        string label = target.Label + "." + target.Member + (target.Element < 0 ? "" : "[" + target.Element + "]");
        object value = FieldValue(target);
        // A list prints one line per element: a three-element field gives label[0], label[1] and
        // label[2].
        if (value is IList list && !(value is string))
        {
            for (int i = 0; i < list.Count; i++) output.WriteLine(label + "[" + i + "] = " + Format(list[i]));
        }
        else output.WriteLine(label + " = " + Format(value));
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null: return "null";
            case Text text: return text.text;
            case InputField input: return input.text;
            case Toggle toggle: return toggle.isOn ? "true" : "false";
            // Index with its caption, as "2 (Food)"; a missing caption gives "2 ()".
            case Dropdown dropdown: return dropdown.value + " (" + dropdown.captionText?.text + ")";
            case GameObject go: return go.activeSelf ? "active" : "hidden";
            case Image image: return image.sprite?.name ?? "null";
            case Button button:
                // Relies on an Image on the button's object and a Text on it or below, which
                // Scene.AddWithParts gives every button it builds.
                Sprite sprite = button.GetComponent<Image>().sprite;
                return (button.GetComponentInChildren<Text>().text + (sprite == null ? "" : " [" + sprite.name + "]")).Trim();
            case RawImage raw: return raw.texture == null ? "null" : raw.texture.width + "x" + raw.texture.height;
            // Numbers use the invariant culture, so 2.5f prints as "2.5".
            default: return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    static void Click(Reference target)
    {
        // The button is found on the target component's own object, so any component there can
        // name it.
        Button button = target.Component.GetComponent<Button>() ?? throw new CommandException("no Button on " + target.Label);
        button.onClick.Invoke();
    }
}
