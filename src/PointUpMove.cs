/*
 * Shows a floating point label that rises from 60 to 90 units above the given position over
 * duration seconds, then destroys its own GameObject. The text joins GlobalParameter message 5,
 * the point value and message 6. flag sets the colour and turns the Outline on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PointUpMove : MonoBehaviour
{
    public AnimationCurve animCurve = AnimationCurve.Linear(0, 0, 1, 1);
    public float duration = 0.5f;
    Vector3 outPosition;

    public void StartMove(float point,int x,int y,int flag)
    {
        outPosition = new Vector3(x, y + 90, 0);
        this.transform.localPosition = new Vector3(x, y + 60, 0);

        transform.GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(5) + point + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(6);
        // Flags 1 and 0 each get their own tint with the Outline on; any other value gives white
        // text with no Outline.
        if (flag == 1)
        {
            transform.GetComponent<Text>().color = new Color(1.0f, 0.384313738f, 0.513725401f, 1f);
            transform.GetComponent<Outline>().enabled = true;
        }
        else if(flag == 0)
        {
            transform.GetComponent<Text>().color = new Color(1.214286f, 0.6117647f, 0.1647059f, 1f);
            transform.GetComponent<Outline>().enabled = true;
        }
        else
        {
            transform.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1.0f);
            transform.GetComponent<Outline>().enabled = false;
        }
            StartCoroutine(Move());
    }
    IEnumerator Move()
    {
        float startTime = Time.time;
        Vector3 startPos = transform.localPosition;
        Vector3 moveDistance = outPosition - startPos;

        while (Time.time - startTime < duration)
        {
            // The curve value at the normalized time scales the 30-unit rise; the assignment after
            // the loop puts the label exactly at the end point, one frame before it is destroyed.
            transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / duration);
            yield return 0;
        }
        transform.localPosition = startPos + moveDistance;
        yield return 0;

        Destroy(this.gameObject);
    }
}
