/*
 * Runs the opening flight. A plane moves forward carrying the hidden player, who jumps by the F
 * key, the P key or the parachute button, or automatically near the end of the route. After the
 * jump, the ground is shown once the player falls below showground. Enemies are spawned once when
 * the player falls below spownenemies.
 */
using ControlFreak2;
using UnityEngine;
using Android_AD;
public class scaneManager : MonoBehaviour
{


    public float showground  = 30;
    public float spownenemies  =20;
    public float showparashut= -100;
    public float planehight = 100;
    public float startposition = -200;
    public float endposition = 160;
    public float speed = 1;
    bool goundenemies;
    public GameObject ground;
    public GameObject camera;
    private SpawnEnemies spawnEnemies;
    public GameObject Plane;
    public GameObject Player;
    public GameObject ButtonParachut;
    public bool isfly;
    public GameObject input;

    // Start is called before the first frame update
    void Start()
    {
        input.SetActive(false);
        ButtonParachut.SetActive(false);
        spawnEnemies = FindObjectOfType<SpawnEnemies>();
        Plane.transform.position = new Vector3(-55, planehight, startposition);
        Player.SetActive(false);
        Plane.SetActive(true);
        ground.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F) && !isfly)
        {
            Destroy(camera);
            input.SetActive(true);
            Player.transform.position = Plane.transform.position;
            ButtonParachut.SetActive(false);
            Player.SetActive(true);
            isfly = true;
        }
       
        if(Player.transform.position.y <= showground && !goundenemies)
        {
            ground.SetActive(true);

           
        }
         // goundenemies makes StartBattle run only once.
         if(Player.transform.position.y <= spownenemies && !goundenemies)
        {
       
            spawnEnemies.StartBattle();
            goundenemies =true;


        }
       
        // The plane moves along its own forward axis at speed units per second.
        Plane.transform.Translate(0, 0, speed* Time.deltaTime);
        if(CF2Input.GetKey(KeyCode.P) && !isfly) {
            Parachut();
        }

        // With the default values and a plane facing world z, the button appears after about 100
        // seconds, as z goes from -200 past -100.
        if(Plane.transform.position.z >showparashut  && !isfly)
        {
            ButtonParachut.SetActive(true);
        }

        if(Plane.transform.position.z >1000 )
        {
            Plane.SetActive(false);
        }

        // Until endposition, the player is carried along with the plane. From z 155 to 160 by
        // default, the player jumps automatically.
        if(Plane.transform.position.z <= endposition && !isfly)
        {
            Player.transform.position = Plane.transform.position;
            if(Plane.transform.position.z >=endposition-5 && !isfly)
            {
             Parachut();
            }
        }

        

        
    }

    /// <summary>
    /// Destroys the plane camera and enables input. isfly stops the button, the auto-jump and the P
    /// and F keys.
    /// </summary>
    public void Parachut()
	{
        Destroy(camera);
        input.SetActive(true);
        // The player is placed before it is activated, so it appears at the plane.
        Player.transform.position = Plane.transform.position;
        ButtonParachut.SetActive(false);
        Player.SetActive(true);
        isfly = true;
    }
}
