using UnityEngine;

public class EnemyDestroyer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Traffic that reaches this object is removed so crossing cars do not build up.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col){
        if(col.gameObject.tag == "CarEnemy"){
            Destroy(col.gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.tag == "Track"){
            // Sections are removed two seconds after passing, leaving time for the car to clear
            // them.
            Destroy(col.gameObject,2f);
        }
    }
}
