/*
 * A serializable class with no fields, so it stores no data.
 */
using System;

[Serializable]
public class HitMeta
{
}
