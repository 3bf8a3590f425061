/*
 * Declares a property attribute carrying an optional init stage and a custom hookup string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using DorvaDex;
using static DorvaDex.MilaNex;

using DorvaDex.Data;

[AttributeUsage(System.AttributeTargets.Property)]
public class ManagerAttribute : Attribute
{
    /// <summary>
    /// Reads zero when unset.
    /// </summary>
    public int InitStageArg { get { return InitStage.GetValueOrDefault(); } set { InitStage = value; } }
    public int? InitStage;
    public string CustomHookup;
}
