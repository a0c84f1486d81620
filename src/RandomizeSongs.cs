/*
 * At start, instantiates one of six song objects at audioSpawn, chosen at random, unless the music
 * setting is 1; a missing setting is first stored as 0, which means music on.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class RandomizeSongs : MonoBehaviour
{
    List<GameObject> songs = new List<GameObject>();
    public GameObject Song1;
    public GameObject Song2;
    public GameObject Song3;
    public GameObject Song4;
    public GameObject Song5;
    public GameObject Song6;

    int random;
    GameObject selection;
    public Vector2 audioSpawn;



    void Start()
    {
        {
            if (!PlayerPrefs.HasKey("music"))
            {
                PlayerPrefs.SetInt("music", 0);
            }

            if (PlayerPrefs.GetInt("music") == 0)
            {
                AddSongs();
            }        
        }

    }

    void AddSongs()
    {
        {

            songs.Add(Song1);
            songs.Add(Song2);
            songs.Add(Song3);
            songs.Add(Song4);
            songs.Add(Song5);
            songs.Add(Song6);
            PickSong();
        }
    }

    void PickSong()
    {
        {
            // The int overload of Random.Range excludes its upper bound, so with six songs the
            // index runs from 0 to 5, each equally likely.
            random = Random.Range(0, songs.Count);
            selection = songs[random];
            GameObject go = Instantiate(selection, audioSpawn, Quaternion.identity);
            // Naming the clone after the prefab drops the "(Clone)" suffix Unity adds.
            go.name = selection.name;
        }
    }
    

}
