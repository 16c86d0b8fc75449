using UnityEngine;

public class SelectBox : MonoBehaviour
{
    public int carIndex;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The car under the select box becomes the selection and clicks; every collider entering must
    /// carry SelectPlayerCar.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        Debug.Log("Seleted Car : " + coll.name);
        XManager.Sound.ClickSound();
        carIndex = coll.transform.GetComponent<SelectPlayerCar>().carIndex;
    }
}
