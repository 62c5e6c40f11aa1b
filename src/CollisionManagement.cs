using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class CollisionManagement : MonoBehaviour
{
    public GameObject snowman;
    public GameObject player;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Logs every collision; the second message only when the other object's transform is tagged
    /// "Player".
    /// </summary>
    private void OnCollisionEnter(Collision car)
    {
        Debug.Log("collision");
        if(car.transform.tag == "Player")
        {
            Debug.Log("Collision with player.");
        }
    }
}
