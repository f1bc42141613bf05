using UnityEngine;

public class choosecharacter : MonoBehaviour
{
    public GameObject[] characters;
    public GameObject[] cloats;
    public MeshRenderer toukui;
    public Material[] ColorMat;
    // Start is called before the first frame update
    void Start()
    {
       // Integer Random.Range excludes the upper bound, so ban is 0 to 8 and ColorMat needs at
       // least nine materials.
       int ban = Random.Range(0, 9);
        int vest = Random.Range(0, 9);

        characters[0].SetActive(true);
        characters[0].GetComponent<SkinnedMeshRenderer>().material = ColorMat[ban];
        toukui.material=ColorMat[ban];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
