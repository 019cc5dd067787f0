using System;

/// <summary>
/// Marks an inspector field as shown only for the named user group.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class ShowForAttribute : Attribute
{
    public ShowForAttribute(string group)
    {
        Group = group;
    }

    public string Group { get; private set; }
}
