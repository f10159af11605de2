/*
 * Spawns one yildiz object every gelissure seconds, after a first wait of bekleme, at a random x
 * and 30 units above playert.
 */
using UnityEngine;
using System.Collections;

public class Yildiz : MonoBehaviour {
    bool y;
    public float gelissure;
    public float bekleme;
    public GameObject yildiz;
    public Transform playert;
    void Start()
    {
        StartCoroutine(Starting());
    }
    void Update()
    {
            // Integer Random.Range excludes its upper bound, so x runs from -9 to 9.
            int x = Random.Range(-9, 10);
            if (y)
            {
                Instantiate(yildiz, new Vector3(x, playert.position.y + 30, 0.1f), Quaternion.identity);
                y = false;
                // Star sets y again only after gelissure, which spaces out the spawns.
                StartCoroutine(Star());
            }

    }
    IEnumerator Star()
    {
        if (!y)
        {
            yield return new WaitForSeconds(gelissure);

            y = true;
        }

    }
    IEnumerator Starting()
    {

        yield return new WaitForSeconds(bekleme);
        StartCoroutine(Star());
    }
}
