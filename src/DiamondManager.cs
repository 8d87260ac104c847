/*
 * Places pooled diamonds above a row of columns, with one random roll per column, and hides every
 * active pooled diamond between games.
 */
using UnityEngine;

public class DiamondManager : MonoBehaviour {
    //variable
    public float[] pointx;
    public GameObject diamond;
    public DiamondPooler dPooler;
    private int chance;

    public void CreateDiamond(float[] cubesY) {
        for (int i = 0; i < pointx.Length; i++) {
            chance = Random.Range(0, 150);
            // Range(0, 150) yields 0..149, so 31 of 150 values pass, about a 21% chance per
            // column; cubesY needs at least pointx.Length entries.
            if (chance <= 30) {
                GameObject obj = dPooler.GetPooledObject();
                obj.SetActive(true);
                obj.transform.position = new Vector3(pointx[i], cubesY[i], 0f);
            }
        }
    }

    public void HideDiamond() {
        for (int i = 0; i < dPooler.ObjectList.Count; i++) {
            if (dPooler.ObjectList[i].activeInHierarchy) {
                dPooler.ObjectList[i].SetActive(false);
            }
        }
    }
}
