using UnityEngine;

//the counting of ReferencesCalculatorOnline on the board of the menu's settings
public class ReferencesCalculator : ReferencesCalculatorOnline
{
    void Awake()
    {
        MapGeneraterOnline.Rows = MenuSittings.Rows;
        MapGeneraterOnline.Columns = MenuSittings.Columns;
        MapGeneraterOnline.MaxInArow = MenuSittings.MaxInArow;
    }
}
