/*
 * Compares objects by their XML serialization instead of by reference or Equals.
 */
namespace Sellaza.Core;

public static class ObjectHelpers
{
    public static string SerializeObject<T>(this T toSerialize)
    {
        // Uses the runtime type, so a null argument throws before serializing.
        var xmlSerializer = new System.Xml.Serialization.XmlSerializer(toSerialize.GetType());

        using (var textWriter = new System.IO.StringWriter())
        {
            xmlSerializer.Serialize(textWriter, toSerialize);
            return textWriter.ToString();
        }
    }

    public static bool EqualTo(this object obj, object toCompare)
    {
        if (obj.SerializeObject() == toCompare.SerializeObject()) return true;

        return false;
    }

    /// <summary>
    /// Counts as blank when the XML matches that of a freshly constructed T.
    /// </summary>
    public static bool IsBlank<T>(this T obj) where T : new()
    {
        var objectPropertyBlank = new T();
        if (obj.SerializeObject() == objectPropertyBlank.SerializeObject()) return true;

        return false;
    }
}
