using System;

public static class EnumHelper
{
    /// <summary>
    /// The named value, in any case; a missing or unknown name gives defaultValue.
    /// </summary>
    public static T ToEnum<T>(string value, T defaultValue) where T : struct
    {
        T result;
        if (value != null && Enum.TryParse(value.Trim(), true, out result) && Enum.IsDefined(typeof(T), result))
        {
            return result;
        }
        return defaultValue;
    }
}
