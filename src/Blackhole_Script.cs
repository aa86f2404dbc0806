/*
 * While the tagged character stays in this trigger, rotates the Scene transform around the
 * character, blends that rotation with the one saved in Start according to distance, and
 * overwrites global gravity. Start must run first, because it scales BlackholeStrength and
 * captures InitialSceneRot.
 */
using UnityEngine;

public class Blackhole_Script : MonoBehaviour
{

    public Transform Scene;
    public Transform Character;

    public Vector3 Axis;
    private float BlackholeAngle;

    
    public float BlackholeStrength;

    public SphereCollider SPHERE;

    public string CharacterTag;


    private Quaternion InitialSceneRot;

    private Vector3 BlackholeVector;
    private float BlackholeLerp;

    void OnTriggerStay(Collider collider)
    {
        if (collider.GetComponent<Interface>() && collider.GetComponent<Interface>().Cmp(CharacterTag))
        {
            BlackholeVector = (transform.position - Character.transform.position).normalized; //Vector from character to blackhole

            //Rotation of scene around black hole
            BlackholeAngle = Vector3.Angle(Vector3.down, BlackholeVector);
            // An angle under 90 degrees to world right means the hole lies on the positive-x side,
            // so the unsigned 0 to 180 degree angle from down is negated.
            if (Vector3.Angle(Vector3.right, BlackholeVector) < 90)
            {
                BlackholeAngle = -BlackholeAngle;
            }
            Scene.transform.RotateAround(Character.transform.position, Axis, BlackholeAngle);

            //Pull towards the formula
            BlackholeLerp = Vector3.Distance(transform.position, Character.transform.position) / 200;      //Scaling the Slerp with regards to distances
            Scene.position = Character.position + (Scene.up * Vector3.Distance(Character.position, Scene.position));
            // Quaternion.Lerp clamps its factor, so from a distance of 200 onward the rotated
            // scene is kept fully; at a distance of 50 it goes a quarter of the way from
            // InitialSceneRot.
            Scene.rotation = Quaternion.Lerp(InitialSceneRot, Scene.rotation, BlackholeLerp);


            //Gravity
            Physics.gravity = new Vector3(0, SPHERE.radius - Vector3.Distance(transform.position, Character.transform.position) * BlackholeStrength, 0);
        }

    }


    void Start()
    {
        // Runs once, so an inspector value of 5 becomes 0.5 in the gravity formula.
        BlackholeStrength = BlackholeStrength / 10;
        InitialSceneRot = Scene.rotation;
    }
}
