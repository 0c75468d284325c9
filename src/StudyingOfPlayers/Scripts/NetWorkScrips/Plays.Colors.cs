using UnityEngine;

public partial class Plays
{
    [HideInInspector]
    public Color Player1Color, Player2Color;
    [HideInInspector]
    public Color PlayerColor;//this player's colour
    Color OSCcolor1, OSCcolor2;//the names' colours, whose alpha blinks
}
