/*
 * Each frame this moves a bolt forward along its own z axis, draws its short line and raycasts
 * just ahead. Depending on what it hits, it damages a ship and reports the hit to the GameEngine
 * component, detonates a mine or destroys a rocket, and then removes itself. The three name checks
 * run one after another within the same frame, because Destroy only takes effect at the end of the
 * frame. A bolt that strays more than 300 units from the camera is removed too.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class LaserScript : MonoBehaviour
{
    public Transform GameEngine;

    public Vector3 HitPoint;

    public LineRenderer Myline;

    public Ray rayz;

    public Transform MainCamera;

    public Transform Spark;

    public Transform SparkClones;

    public float MoveDirectionz;

    public Transform MyOwner;

    public LaserScript()
    {
        LaserScript laserScript = this;
        Ray ray;
        ray = default(Ray);
        laserScript.rayz = ray;
        // Default speed. At 60 fps, smoothDeltaTime is about 1/60, so a bolt moves 9 × (1/60) × 60
        // = 9 units per frame; a negative value moves it backward.
        MoveDirectionz = 9f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Translate(0f, 0f, MoveDirectionz * Time.smoothDeltaTime * 60f);
        rayz = new Ray(transform.position, transform.forward);
        RaycastHit raycastHit;
        raycastHit = default(RaycastHit);
        // The LineRenderer is fetched again every frame, so the bolt object must carry one.
        Myline = (LineRenderer)transform.GetComponent(typeof(LineRenderer));
        // The line runs from 2 units ahead of the bolt back to its position flattened to y = 0.
        Myline.SetPosition(0, rayz.GetPoint(2f));
        Vector3 origin = rayz.origin;
        origin.y = 0;
        Myline.SetPosition(1, origin);
        // The cast reaches 3 units past the next frame's step, so no target is skipped between
        // frames.
        if (Physics.Raycast(rayz, out raycastHit, 3f + Math.Abs(MoveDirectionz) * Time.smoothDeltaTime * 60f))
        {
            HitPoint = raycastHit.point;
            string name = raycastHit.transform.name;
            if (name == "SpaceShip")
            {
                Transform transform = (Transform)UnityEngine.Object.Instantiate(Spark, HitPoint, Quaternion.identity);
                transform.parent = SparkClones;
                ShipController shipController = raycastHit.transform.GetComponent<ShipController>();
                // A bolt whose z is below the z of the hit ship's parent deals 2 damage; any other
                // hit deals 3. The hit ship's transform needs a parent for this comparison.
                if (this.transform.position.z < raycastHit.transform.parent.transform.position.z)
                {
                    shipController.ApplyDamage(2);
                }
                else
                {
                    shipController.ApplyDamage(3);
                }

                GameEngine gameEngine = GameEngine.GetComponent<GameEngine>();
                // MyOwner is passed through so the GameEngine component can credit the shooter.
                gameEngine.ReportHit("laser", MyOwner, raycastHit.transform);
                Destroy(this.transform.gameObject);
            }

            // The name is read again because the ship branch above does not return.
            name = raycastHit.transform.name;
            if (name.Contains("Mine"))
            {
                Transform transform2 = (Transform)UnityEngine.Object.Instantiate(Spark, HitPoint, Quaternion.identity);
                transform2.parent = SparkClones;
                MineController mineController = raycastHit.transform.GetComponent<MineController>();
                mineController.Suicide();
                Destroy(this.transform.gameObject);
            }

            name = raycastHit.transform.name;
            if (name.Contains("Rocket"))
            {
                RocketAI rocketAI = raycastHit.transform.GetComponent<RocketAI>();
                rocketAI.Destroyer();
                Destroy(this.transform.gameObject);
            }
        }

        // A bolt more than 300 units from the camera is removed, whether it hit or not.
        if (Vector3.Distance(MainCamera.position, this.transform.position) > 300.0)
        {
            Destroy(this.transform.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
