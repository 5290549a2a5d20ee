/*
 * Hides six cars at start, then reveals them in order once a collider tagged Player_Collider
 * enters this trigger, each reveal scheduling the next by name with Invoke.
 */
using UnityEngine;

public class Car_activator : MonoBehaviour
{
    public GameObject[] Car;
    // Start is called before the first frame update
    void Start()
    {
        // Car must hold at least six entries, indexes 0 to 5.
        Car[0].SetActive(false);
        Car[1].SetActive(false);
        Car[2].SetActive(false);
        Car[3].SetActive(false);
        Car[4].SetActive(false);
        Car[5].SetActive(false);

    }

    

    void OnEnable()
    {
    }

    void car1()
    {
        Car[0].SetActive(true);
        // Second car appears 6 seconds after the first and each later one 5 seconds after its
        // predecessor, so the sixth shows 26 seconds in.
        Invoke("car2",6);
        
    }
     void car2()
     {
         Car[1].SetActive(true);
         Invoke("car3",5);
     }

     void car3()
     {
         Car[2].SetActive(true);
         Invoke("car4",5);
     }

     void car4()
     {
         Car[3].SetActive(true);
         Invoke("car5",5);
     }

     void car5()
     {
         Car[4].SetActive(true);
         Invoke("car6",5);
     }
    void car6()
    {
        Car[5].SetActive(true);
    }

void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player_Collider"){
            // Every qualifying entry starts another scheduled chain of reveals.
            car1();
        }
    }
}
