/*
 * Pools copies of poolObject. Start creates pooledAmount inactive instances, and GetPooledObject
 * returns the first inactive one or, if none is free, creates and keeps a new one, so the pool
 * only grows.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiamondPooler : MonoBehaviour
{
    public GameObject poolObject;
    List<GameObject> _objectList;
    [SerializeField]
    int pooledAmount;

    // Start is called before the first frame update
    void Start()
    {
        _objectList = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject obj = Instantiate(poolObject);
            obj.SetActive(false);
            _objectList.Add(obj);
        }
    }

    public GameObject GetPooledObject()
    {
        for (int i = 0; i < _objectList.Count; i++)
        {
            if (!_objectList[i].activeInHierarchy)
            {
                return _objectList[i];
            }
        }

        GameObject obj = Instantiate(poolObject);
        obj.SetActive(false);
        _objectList.Add(obj);
        // The object comes back inactive either way, so the caller has to activate it.
        return obj;
    }

    public List<GameObject> ObjectList
    {
        get
        {
            return _objectList;
        }
    }
}
