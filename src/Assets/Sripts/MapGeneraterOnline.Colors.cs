using UnityEngine;

public partial class MapGeneraterOnline
{
    public Color Orginal = Color.white;     // the colour of a free stone
}
