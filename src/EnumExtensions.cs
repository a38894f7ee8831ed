/*
 * Maps enum values to and from their attributes by reflecting over the enum's fields.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Sellaza.Core;

public static class EnumExtensions
{
    /// <summary>
    /// value.ToString() must name a declared member, because it is used to find the field. A member
    /// without a DescriptionAttribute returns its own name.
    /// </summary>
    public static string GetDescriptionFromEnumValue(this Enum value)
    {
        var attribute = value.GetType().GetField(value.ToString())
            .GetCustomAttributes(typeof(DescriptionAttribute), false).SingleOrDefault() as DescriptionAttribute;
        return attribute == null ? value.ToString() : attribute.Description;
    }

    /// <summary>
    /// Throws ArgumentException when T is not an enum. If no description matches, the result is
    /// default(T), the zero value. If two members share a description, SingleOrDefault throws.
    /// </summary>
    public static T GetEnumValueFromDescription<T>(this string description)
    {
        var type = typeof(T);
        if (!type.IsEnum) throw new ArgumentException();
        FieldInfo[] fields = type.GetFields();
        var field = fields
            .SelectMany(f =>
                f.GetCustomAttributes(typeof(DescriptionAttribute), false), (f, a) => new
                {
                    Field = f,
                    Att = a
                })
            .SingleOrDefault(a => ((DescriptionAttribute)a.Att).Description == description);
        // GetRawConstantValue returns the boxed underlying number, and the cast unboxes it as T.
        return (T)(field?.Field.GetRawConstantValue() ?? default(T));
    }

    public static T GetEnumAttributeFromValue<T>(this Enum value)
    {
        var attribute = (T)value.GetType().GetField(value.ToString())
            .GetCustomAttributes(typeof(T), false).SingleOrDefault();
        return attribute;
    }

    /// <summary>
    /// Attributes are compared by their JSON serialization, so a field matches when every
    /// serialized property has the same value. Duplicates throw and no match gives default(T2), as
    /// in GetEnumValueFromDescription.
    /// </summary>
    public static T2 GetEnumValueFromAttribute<T1, T2>(this T1 attribute)
    {
        var type = typeof(T2);
        if (!type.IsEnum) throw new ArgumentException();
        FieldInfo[] fields = type.GetFields();
        var field = fields
            .SelectMany(f =>
                f.GetCustomAttributes(typeof(T1), false), (f, a) => new
                {
                    Field = f,
                    Att = a
                })
            .SingleOrDefault(a => Newtonsoft.Json.JsonConvert.SerializeObject((T1)a.Att)
            .Equals(Newtonsoft.Json.JsonConvert.SerializeObject(attribute)));
        return (T2)(field?.Field.GetRawConstantValue() ?? default(T2));
    }
}
