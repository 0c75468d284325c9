using UnityEngine;

public partial class MapGenerater
{
    //the colour of a free stone
    public Color OrginalColor = Color.white;
}
