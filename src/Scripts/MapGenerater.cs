/*
 * Builds the board when a scene starts: it sets the player names and colors, sizes a grid from the
 * camera view and fills it with Rows by Columns tiles, each with a hidden marker. Tiles are named
 * by their index and markers by the same index with M appended, which is how the turn loop finds
 * them. EmptySlot starts at the tile count and is counted down as tiles are claimed. OuterBorders,
 * OrginalCellSize and InstantiateCells must run in that order, since each uses the previous one's
 * result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/*
 * Map Generator
 * Responsible for computing the size of the game board
 *  Generate play tiles based on the rows and columns the player picked
 */
public partial class MapGenerater : MonoBehaviour
{

   

    public Text player1Name;
    public Text player2Name;
    public Text Player1Scoorecounter;
    public Text Player2Scoorecounter;
  

    [HideInInspector]
    public int EmptySlot;

  


   
    //object as grid
    Vector2 gridSize;
    //object scale = how much it has to scale to match required width
    Vector2 cellScale;
    //size of the camera view in world units
    Vector2 WorldUnitsInCamera;
   
    //Height Ratio
    public float YRate;
    public GameObject ston;
    GameObject DemoSton;
   

    
    Vector2 cellSize;
    BoxCollider2D stoncollider;
    
    
    int stoneNumber;
    AudioSource music;



    //Markers
    public GameObject MarkerPrefab;
    GameObject MarkerInstance;


    // Start is called before the first frame update
    void Start()
    {
        stoneNumber = 0;
        player1Name.text = MenuSittings.Player1Name;
        player2Name.text = MenuSittings.Player2Name;

        if(player1Name.text == null || player1Name.text == string.Empty)
        {   
            player1Name.text = "player1"; 
        }
        // In the SinglePlayer scene the second player is always named Computer.
        if(player2Name.text != "Computer" && SceneManager.GetActiveScene() == SceneManager.GetSceneByName("SinglePlayer")) 
        {   
            player2Name.text = "Computer"; 
        }

        // && binds tighter than ||, so the scene test applies only to the Computer name: an empty
        // name becomes player2 in any scene, while Computer becomes player2 only in the
        // multiplayer scene.
        if(player2Name.text == null || player2Name.text == string.Empty || player2Name.text == "Computer" && SceneManager.GetActiveScene() == SceneManager.GetSceneByName("multiplayer"))
        {   
            player2Name.text = "player2"; 
        }


        Player1Scoorecounter.color = MenuSittings.Player1Color;
        Player2Scoorecounter.color = MenuSittings.Player2Color;

        player1Name.color = MenuSittings.Player1Color;
        player2Name.color = MenuSittings.Player2Color;
        



        // For example, 8 columns by 6 rows gives 48 free slots.
        EmptySlot = MenuSittings.Columns * MenuSittings.Rows;

        music = GetComponent<AudioSource>();
        music.volume = MenuSittings.MusicLevel;




        OuterBorders();
        OrginalCellSize();

        InstantiateCells();
    }




    //Compute Borders of Screen
    void OuterBorders()
    {
        //Compute edges
        WorldUnitsInCamera.y = Camera.main.orthographicSize * 2;
        // orthographicSize is half the view height; for example, size 5 on a 16:9 screen gives a
        // view of 10 by about 17.78 world units.
        WorldUnitsInCamera.x = WorldUnitsInCamera.y * Screen.width / Screen.height;
      
        gridSize.y = WorldUnitsInCamera.y * YRate;
        gridSize.x = WorldUnitsInCamera.x;

        //Move to the bottom-left corner
        transform.position = new Vector3(-WorldUnitsInCamera.x / 2f, -WorldUnitsInCamera.y / 2f, 0f);

    }

    //Set orginal Size 

    private void OrginalCellSize()
    {
        // A template tile is spawned only to measure its unscaled collider size, and it is
        // destroyed once all tiles are cloned from it.
        DemoSton = Instantiate(ston, transform.position, Quaternion.identity);
        stoncollider = DemoSton.GetComponent<BoxCollider2D>();
        cellSize = stoncollider.bounds.size;
    }
    void InstantiateCells()
    {
        // For example, 17.78 units over 8 columns gives cells about 2.22 wide; with a collider 1
        // unit wide, cellScale.x is about 2.22.
        Vector2 newCellSize = new Vector2(gridSize.x / MenuSittings.Columns, gridSize.y / MenuSittings.Rows);
       


        cellScale.y = newCellSize.y / cellSize.y;
        cellScale.x = newCellSize.x / cellSize.x;

        cellSize = newCellSize;


        // Tiles fill 90% of their cell, leaving a gap between them, and every clone copies this
        // scale from the template.
        DemoSton.transform.localScale = new Vector2(cellScale.x * 0.9f, cellScale.y * 0.9f);
        
        for (int r = 0; r < MenuSittings.Rows; r++)
        {
            for (int i = 0; i < MenuSittings.Columns; i++)
            {

                // Centers each tile in its cell, measured from the bottom-left corner, so row 0 is
                // the bottom row and the index r * Columns + i runs left to right, then upward.
                Vector2 newTransform = new Vector2(i * cellSize.x + transform.position.x + cellSize.x / 2, r * cellSize.y + transform.position.y + cellSize.y / 2);
               
           
                GameObject stonInstance = Instantiate(DemoSton, newTransform, Quaternion.identity);
                
                stonInstance.GetComponent<SpriteRenderer>().color = OrginalColor;
                stonInstance.transform.parent = transform;
                stonInstance.name = stoneNumber.ToString();


                MarkerInstance = Instantiate(MarkerPrefab, newTransform, Quaternion.identity);
                // Markers fill the whole cell; Marker.Start stores this scale and then hides the
                // marker until it is started.
                MarkerInstance.transform.localScale = new Vector2(cellScale.x, cellScale.y);
                MarkerInstance.GetComponent<SpriteRenderer>().color = Color.clear;
                MarkerInstance.transform.parent = transform;
                MarkerInstance.name = stoneNumber.ToString() + "M";

                stoneNumber++;
            }
        }
        Destroy(DemoSton);

    }
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // The box is centered on the object's position, which OuterBorders moves to the grid's
        // bottom-left corner.
        Gizmos.DrawWireCube(transform.position, gridSize);

    }

    public void ContrallVolume(float volumeLevel)
    {
        GetComponent<AudioSource>().volume = volumeLevel;
        // The level is stored so it is applied again when the next board starts.
        MenuSittings.MusicLevel = volumeLevel;
    }
}
