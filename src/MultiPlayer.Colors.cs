using UnityEngine;

public partial class MultiPlayer
{
    //the names' colours, whose alpha blinks for the player to move
    Color player1color;
    /// <summary>
    /// Private, so both start as default(Color), alpha 0, until assigned.
    /// </summary>
    Color player2color;
}
