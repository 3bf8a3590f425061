/*
 * Marks a text field that holds the path of a prefab under Resources.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public class ResourcePathAttribute : Attribute
{
}
