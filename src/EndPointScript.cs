/*
 * A coroutine that spawns the fireworks prefab at each child of blastobj in turn, 0.1 s apart, and
 * destroys each spawned copy after 2 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndPointScript : MonoBehaviour {
    public Transform blastobj;
    public GameObject _FireWorksPrefab;

    public IEnumerator waitforblast()
    {
        foreach (Transform t in blastobj)
        {
            GameObject blast = Instantiate(_FireWorksPrefab, t.transform.position, t.transform.rotation);
            Destroy(blast, 2f);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
