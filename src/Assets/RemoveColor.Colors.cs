/*
 * Adds a private Color field, ZeroAlfa, to the partial RemoveColor class.
 */
using UnityEngine;

public partial class RemoveColor
{
    Color ZeroAlfa;
}
