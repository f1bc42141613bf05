/*
 * Places the player and the enemies on random NavMesh points. StartBattle first moves the player
 * to such a point, then spawns one enemy for each stored numberOfEnemies. Each enemy is a random
 * prefab dropped enemieshight above its point.
 */
using CoverShooter;
using System;
using System.Security;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine.AI;

using Object = UnityEngine.Object;

public class SpawnEnemies : MonoBehaviour
{
    public Transform[] spawnPosition;
    public  float enemieshight = 50;
    public float SpawnDistancemax = 5f;
    public float SpawnDistancemin = 5f;
    public GameObject[] EnemyPrefabs;
    /// <summary>
    /// The player position starts far away so the distance test passes before StartBattle places
    /// the player.
    /// </summary>
    private Vector3 myPlayerPos =  new Vector3(10000,0,0);
    public Transform MyPlayer;
    public float range = 10;
    public List<CharacterMotor> enemiesCM = new List<CharacterMotor>();
    private static SpawnEnemies instance;
    private Transform enemy;
    private Vector3 epos;
    private float late;
    private float distance;


    bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
        // Tries up to 1000 random points in a sphere of radius range, snaps each to the NavMesh
        // within 350 units, and takes the first one farther than SpawnDistancemax from
        // myPlayerPos. If every attempt fails, it returns false and a zero vector.
        for (int i = 0; i < 1000; i++)
        {
            NavMeshHit hit;
            if (NavMesh.SamplePosition(Random.insideUnitSphere * range, out hit, 350.0f, NavMesh.AllAreas)
                && Vector3.Distance(myPlayerPos, hit.position) > SpawnDistancemax
                )
            {
                result = hit.position;
                return true;
            }
        }
        result = Vector3.zero;
        return false;
    }
    void SpawnEnemy(int id, bool aivsai,bool mode3 ) {
        Vector3 enemieshightup = new Vector3(0, enemieshight);
        Vector3 point;
        if (RandomPoint(transform.position, range, out point)) {
            GameObject enemy = Instantiate(EnemyPrefabs[Random.Range(0,EnemyPrefabs.Length)],point+ enemieshightup, Quaternion.identity);
            enemy.SetActive(true);
            // Side is set to the given id; StartBattle passes i + 2, so three enemies get sides 2,
            // 3 and 4.
            enemy.GetComponent<Actor>().Side = id;
        }
      
    }

    IEnumerator InfinitySpawn()	{
        while(true) {
            SpawnEnemy(0, false, true);
            yield return new WaitForSeconds(1f);
        }
    }

    public void StartBattle()	{
        Vector3 point;
        if (RandomPoint(transform.position, range, out point)) {
            myPlayerPos = point;
            MyPlayer.position = myPlayerPos;
        }
        bool aivsai = PlayerPrefs.GetInt("aivsai", 1)== 1;
        for(int i = 0; i < PlayerPrefs.GetInt("numberOfEnemies"); i++) {
            SpawnEnemy(i + 2, aivsai, false);
        }
    }

}
