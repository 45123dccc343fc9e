/*
 * Declares a status enum with three values.
 */
using UnityEngine;

public enum PointStatus {
    /// <summary>
    /// Value 0, so any PointStatus left unassigned defaults to NEUTRAL.
    /// </summary>
    NEUTRAL,
    RED,
    BLUE,
}
