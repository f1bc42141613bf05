/*
 * Moves the minimap camera every frame: it sits above the player at height yy, or stays fixed over
 * the origin at yymax while the big map is open.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

public class MapManager : MonoBehaviour
{
    public GameObject Player;
    public GameObject Camera;
    public float yymax = 300;
    public float yy = 100;
    public bool Bigmap;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!Bigmap)
        Camera.transform.position = new Vector3(Player.transform.position.x, yy, Player.transform.position.z);
        else
        Camera.transform.position = new Vector3(0, yymax, 0);
        
        // GetKey reports a held key, so holding 1 or 2 sets the flag on every frame.
        if(CF2Input.GetKey(KeyCode.Alpha1)) {
            Mapopen();
        }
        
        if(CF2Input.GetKey(KeyCode.Alpha2)) {
            Mapclose();
        }
        
    }

    public void Mapopen()
    {
        Bigmap = true;
    }

    public void Mapclose()
    {
        Bigmap = false;
    }




}
