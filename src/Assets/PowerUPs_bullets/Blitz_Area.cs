using UnityEngine;

public class Blitz_Area : MonoBehaviour
{
    float timer;
    public float areaDisappear = 8.1f;
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        // Once areaDisappear seconds have passed since Start (8.1 by default), the area removes
        // itself.
        animator = GetComponent<Animator>();
        timer = 0;
  
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer>=areaDisappear)
        {
            Destroy(gameObject);
        }
    }
}
