/*
 * Builds the overworld from tile data loaded in Awake: Start loads every sprite under the
 * "overworld" resources folder into a name lookup, creates one sprite object per tile whose sprite
 * exists, stores each in a sparse grid, then spawns the player at the origin. Update takes one
 * arrow key per frame, moves the player unless the target cell holds a HARD_WALL tile, and eases
 * the camera toward the player.
 */
using UnityEngine;
using System.Collections.Generic ;

public class Overworld : MonoBehaviour {

    Sprite[] sprites ;
	private LevelTiles levelData;
	private SparseChunks2d chunks = new SparseChunks2d() ;
    /// <summary>
    /// Add throws ArgumentException on a duplicate key, so two overworld sprites with the same name
    /// stop Start.
    /// </summary>
    private  Dictionary<string, Sprite> spritesLookup = new Dictionary<string, Sprite>();
    private RLCharacter playerCharacter = new RLCharacter();

	// Use this for initialization
	void Awake () {
        levelData = LevelTiles.Load();
	}

    public GameObject newTile()
    {
        GameObject go = new GameObject();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<TileDefC>();
        return go;
    }

	
	// Use this for initialization
	void Start () {

        var overworldParent = new GameObject("world container");

        sprites = Resources.LoadAll<Sprite>("overworld");
        int count = 0 ;
        foreach(Sprite sp in sprites)
        {
            spritesLookup.Add(sp.name, sp);
            count++;
        }

        foreach (TileDef td in levelData.tiles)
        {
            // Tiles with no sprite name or an unknown sprite get no object and no grid entry, so
            // Update treats their cell as open.
            if (td.spriteName != null && spritesLookup.ContainsKey(td.spriteName)) {
                var tileGO = newTile();
                tileGO.transform.position = new Vector3(td.x, td.y, 0);
                tileGO.GetComponent<TileDefC>().def = td;
                tileGO.name = td.spriteName;
                // Lower tiles draw in front: y = 2 gives -20, which draws above y = 3 at -30.
                tileGO.GetComponent<SpriteRenderer>().sortingOrder = -td.y * 10;
                chunks.SetValue (td.x, td.y, tileGO);

                tileGO.GetComponent<SpriteRenderer>().sprite = spritesLookup[td.spriteName];
                tileGO.transform.eulerAngles = new Vector3(0, 0 , td.rotation * 90);
                tileGO.transform.parent = overworldParent.transform;
            }
        }

        playerCharacter = AllTogether.CreatePlayerCharacter(
            AllTogether.CreateCharacter(count, 1, 'W',
                RLCharacter.RLTypes.PLAYER, null, overworldParent.transform),
                MonsterDef.characterDefs[0]);

        playerCharacter.SetPositionImmediate(0, 0);
        playerCharacter.Show() ;

    }
	
	// Update is called once per frame
	void Update () {

        // Later checks overwrite earlier ones, so with several keys down Left wins, then Right,
        // Up, Down.
        Vector2i dirVector = new Vector2i(0, 0);
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            dirVector = new Vector2i(0, -1);
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            dirVector = new Vector2i(0, 1);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            dirVector = new Vector2i(1, 0);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            dirVector = new Vector2i(-1, 0);
        }

        if (!dirVector.Equals(new Vector2i(0, 0)))
        {
            var newPosition = playerCharacter.positionI + dirVector;
            
            // An empty cell reads as false through Unity's object-to-bool conversion, so it is
            // walkable without reading TileDefC.
            if (!chunks.GetValue(newPosition.x, newPosition.y) ||
                chunks.GetValue(newPosition.x, newPosition.y).GetComponent<TileDefC>().def.objectType != RL.Objects.HARD_WALL)
            {
                playerCharacter.SetPosition(newPosition.x, newPosition.y, null, null);

                TweenManager.instance().StartPlay((_) =>
                {
                    return;
                });
            }
        } 
        
        // The factor 0.9 * deltaTime closes about 1.5% of the gap per frame at 60 fps; z stays at
        // -10.
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, 
            new Vector3(playerCharacter.transform.position.x, playerCharacter.transform.position.y, -10),
            0.9f * Time.deltaTime);
	}
}
