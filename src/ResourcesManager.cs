/*
 * Loads every sprite under "Textures/" and every audio clip under "Audio" into name-keyed
 * dictionaries in Awake, and publishes itself as the static instance. Prefabs from "Prefabs" are
 * only loaded when LoadPrefabs is called. GetSprite and GetPrefab log an error and return null for
 * an unknown name. GetClip throws instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcesManager : MonoBehaviour
{
    Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();

    Dictionary<string, GameObject> prefabDic = new Dictionary<string, GameObject>();

    Dictionary<string, AudioClip> audioDic = new Dictionary<string, AudioClip>();

    public static ResourcesManager instance { get; private set; }

    void Awake()
    {
        instance = this;
        LoadSprites();
        LoadAudio();
        
    }

    public void LoadPrefabs()
    {
        GameObject[] prefabs = Resources.LoadAll<GameObject>("Prefabs");
        for (int i = 0; i < prefabs.Length; i++)
        {
            Debug.Log(prefabs[i].name);
            // Dictionary.Add throws on a repeated key, so each prefab name must be unique and the
            // method can run only once per instance.
            prefabDic.Add(prefabs[i].name, prefabs[i]);
        }
    }

    public GameObject GetPrefab(string name)
    {
        if (prefabDic.ContainsKey(name))
        {
            return prefabDic[name];
        }
        else
        {
            Debug.LogError("ResourceManager: no prefab named " + name + " found");
            return null;
        }
    }

    public void LoadSprites()
    {
        Sprite[] sprites = Resources.LoadAll<Sprite>("Textures/");
        for (int i = 0; i < sprites.Length; i++) {
            // Two sprites with the same name, even from different subfolders, make Add throw and
            // stop the loop there.
            spriteDic.Add(sprites[i].name, sprites[i]);
           
        }
    }

    public Sprite GetSprite(string name)
    {
        if (spriteDic.ContainsKey(name))
        {
           return spriteDic[name];
        }
        else
        {
            Debug.LogError("ResourceManager: no sprite named " + name + " found");
            return null;
        }
    }

    public void LoadAudio()
    {
        AudioClip[] list = Resources.LoadAll<AudioClip>("Audio");
        foreach(AudioClip clip in list)
        {
            audioDic.Add(clip.name, clip);
        }
    }

    public AudioClip GetClip(string name)
    {
        // The indexer throws KeyNotFoundException for a missing name rather than logging and
        // returning null.
        return audioDic[name];
    }

  
}
