/*
 * Fades the camera background through a fixed palette. Every half second each RGBA channel of the
 * current color moves 0.01 toward a target color, and once all four channels match, a new target
 * is drawn at random from the serialized index list. The active target is kept out of that list
 * and the previous target is put back, so a new target differs from the color just reached unless
 * the list holds duplicates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CameraChangeColor : MonoBehaviour
{
    /// <summary>
    /// Palette of RGBA arrays built in Start; entries of index are positions in this list, so each
    /// must be below its eleven entries.
    /// </summary>
    List<float[]> colorfloat;

    float[] currentColor;
    float[] targetColor;
    int current;
    int target;
    [SerializeField]
    List<int> index;

    [SerializeField]
    Camera cam;
    float counter;
    float totalCount;

    int cc;
    // Start is called before the first frame update
    void Start()
    {
        colorfloat = new List<float[]>();

        colorfloat.Add(new float[4] { 0.3764706f, 0.13725491f, 0.67058825f, 1f }); // Purple
        colorfloat.Add(new float[4] { 0.7294118f, 0.14117648f, 0.15294118f, 1f }); // Red
        colorfloat.Add(new float[4] { 0.6627451f, 0.019607844f, 0.4862745f, 1f }); // Neon Pink
        colorfloat.Add(new float[4] { 0.4745098f, 0.050980393f, 0.54509807f, 1f }); // Purple
        colorfloat.Add(new float[4] { 0.16470589f, 0.050980393f, 0.52156866f, 1f }); // Darker Purple
        colorfloat.Add(new float[4] { 0.05490196f, 0.19607843f, 0.7294118f, 1f }); // Blue
        colorfloat.Add(new float[4] { 0.02745098f, 0.44313726f, 0.27058825f, 1f });  // Green
        colorfloat.Add(new float[4] { 0.03137255f, 0.28627452f, 0.019607844f, 1f }); // Dark green
        colorfloat.Add(new float[4] { 0.28235295f, 0.40392157f, 0.003921569f, 1f }); // Neon
        colorfloat.Add(new float[4] { 0.5294118f, 0.38431373f, 0.007843138f, 1f });  // Neon yellow
        colorfloat.Add(new float[4] { 0.6784314f, 0.011764706f, 0.011764706f, 1f }); // Neon Red




        //1st value is the current color and 2ed is the target color
        int i = Random.Range(0, index.Count);
        current = index[i];
        // Cloned because Update changes currentColor in place; without the copy the palette entry
        // itself would drift.
        currentColor = (float[])colorfloat[current].Clone();



        i = Random.Range(0, index.Count);
        target = index[i];
        targetColor = colorfloat[target];
        index.RemoveAt(i);

        cam.backgroundColor = new Color(currentColor[0], currentColor[1], currentColor[2], currentColor[3]);

        totalCount = .5f;
        counter = totalCount;

        cc = 0;

    }

    // Update is called once per frame
    void Update()
    {
        counter -= Time.deltaTime;

        if (counter <= 0)
        {
            // cc counts channels that already equaled the target when this tick began, so a
            // channel that reaches its target now is only counted on the next tick.
            cc = 0;
            counter = totalCount;
            for (int i = 0; i < currentColor.Length; i++)
            {
                // Exact float comparison works because UpdateValue snaps to the target instead of
                // stepping past it.
                if (currentColor[i] != targetColor[i])
                {
                    currentColor[i] = UpdateValue(currentColor[i], targetColor[i]);
                }
                else
                {
                    cc += 1;
                }
            }

            // Example: a channel going from 0.376 to 0.729 needs 36 steps, about 18 seconds at 0.5
            // s per step.
            if (cc >= 4)
            {
                int aux = target;
                int j = Random.Range(0, index.Count);
                target = index[j];
                targetColor = colorfloat[target];
                index.RemoveAt(j);
                index.Add(aux);


            }
            
            StartCoroutine(CamChangeColor());



        }
    }

    IEnumerator CamChangeColor()
    {

        yield return new WaitForEndOfFrame();
        cam.backgroundColor = new Color(currentColor[0], currentColor[1], currentColor[2], currentColor[3]);
    }

    #region tools
    /// <summary>
    /// Moves c one 0.01 step toward t and clamps to t on overshoot; for example, c 0.505 with t 0.5
    /// gives 0.495, which is clamped to 0.5.
    /// </summary>
    float UpdateValue(float c,float t)
    {
        if (c > t)
        {
            c -= 0.01f;
            if (c < t)
            {
                c = t;
            }
        }
        else
        {
            c += 0.01f;
            if (c > t)
            {
                c = t;
            }
        }
        return c;
    }
    #endregion
}
