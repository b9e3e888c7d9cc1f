/*
 * Spawns platforms ahead of the player. While the next spawn height is under 1500 above birdY,
 * Update creates one platform per frame, choosing a generator by which 6000-unit band roadHeight
 * lies in. Each generator instantiates one of the first two prefabs, places it beside the bird in
 * local space and advances roadHeight by 150 to 400.
 */
using UnityEngine;

public class RoadManager : MonoBehaviour {


    public float roadHeight;
    public GameObject playerBird;
    public GameObject[] roadItem;
    int id;
    public bool isOne;
    int distanceNum;
	// Use this for initialization
	void Start () {

        distanceNum = 6000; 
        isOne = true;
        roadHeight = -300;
	}
	
	// Update is called once per frame
	void Update () {
	
        if (roadHeight - PlayerBird.birdY < 1500)
        {
            // The cast applies to roadHeight before integer division: -300 gives 0, 7500 gives 1
            // (Road1), 13000 gives 2 (Road2), 18000 gives 3 (default).
            switch ((int)roadHeight/distanceNum)
            { 
                case 0:
                    CreateRandomRoad();
                    break;
                case 1:
                    CreateRoad1();
                    break;
                case 2:
                    
                    CreateRoad2();
                    break;
                default:
                    CreateRandomRoad();
                    break;
            }
        }
        
    }


    private void CreateRandomRoad()
    {
        // Integer Range gives x from -240 to 239.
        Vector3 pos = new Vector3(Random.Range(-240, 240), roadHeight, 0);
        // Only indices 0 and 1 are used, so roadItem needs at least two entries.
        id = Random.Range(0, 2);

        GameObject road = (GameObject)Instantiate(roadItem[id], pos, transform.rotation);
        road.transform.parent = playerBird.transform.parent;
        // Sharing the bird's parent and setting localPosition puts roadHeight in the same space as
        // birdY.
        road.transform.localPosition = pos;
        road.transform.localScale = Vector3.one;
        roadHeight += Random.Range(150f, 400f);
        // Checked after advancing, so in the default band every platform requests movement, as may
        // the last one of band 0.
        if (roadHeight > distanceNum)
        {
            road.GetComponent<RoadItem>().isMove = true;
            road.name = "sss1";
        }
    }


    private void CreateRoad1()
    {
        // column is -1, 0 or 1: three columns at -240, 0 and 240.
        int column = Random.Range(-1, 2);
        Vector3 pos = new Vector3(240 * column, roadHeight, 0);

        id = Random.Range(0, 2);

        GameObject road = (GameObject)Instantiate(roadItem[id], pos, transform.rotation);
        road.transform.parent = playerBird.transform.parent;
        road.transform.localPosition = pos;
        road.transform.localScale = Vector3.one;
        roadHeight += Random.Range(150f, 400f);
    }


    private void CreateRoad2()
    {

        int column = Random.Range(-1, 2);
        Vector3 pos = new Vector3(240 * column, roadHeight, 0);

        id = Random.Range(0, 2);
      
        GameObject road = (GameObject)Instantiate(roadItem[id], pos, transform.rotation);
        road.transform.parent = playerBird.transform.parent;
        road.transform.localPosition = pos;
        road.transform.localScale = Vector3.one;
        // Every band-2 platform requests movement, though RoadItem.Start keeps only about 20%
        // moving.
        road.GetComponent<RoadItem>().isMove = true;
        road.name = "sss";
        roadHeight += Random.Range(150f, 400f);
    }
}
