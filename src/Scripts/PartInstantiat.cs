/*
 * Places car parts during building. Each frame, the part kind set through PartSelected decides
 * which prefab a left click spawns at the cursor. The new part goes under that kind's parent
 * object. Selecting "stop" removes this component, which ends placement.
 */
using UnityEngine;

public class PartInstantiat : MonoBehaviour 
{
    public GameObject box, wheel, suspension, motor;
    public GameObject boxParent, wheelParent, suspensionParent, motorParent;
    private string carPart;

    public PartInstantiat()
    {
        // Box is the starting kind, so clicks spawn boxes until PartSelected changes it.
        carPart = "box";
    }

    void Update () 
    {

        switch (carPart) 
        {
            case "box":
                InstantiatePart(box, boxParent, true);
                break;
            case "wheel":
                InstantiatePart(wheel, wheelParent, true);
                break;
            case "suspension":
                InstantiatePart(suspension, suspensionParent, false);
                break;
            case "motor":
                InstantiatePart(motor, motorParent, true);
                break;
            // Finaliza el modo de construcción y destruye el instanciador
            case "stop":
                Destroy(this);
                break;
            // Names that match no case spawn nothing.
            default:
                break;
        }
    }

    private void InstantiatePart(GameObject part, GameObject parent, bool startSmall)
    {
        // Instancia la parte del coche anteriormente seleccionada y deseada en unas coordenadas de la pantalla
		if (Input.GetMouseButtonDown (0))
        {
            // The Vector3 result is assigned to a Vector2, which drops z, so parts spawn at z 0.
            Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            GameObject objectInstantiated = Instantiate(part, position, Quaternion.identity) as GameObject;
            objectInstantiated.transform.parent = parent.transform;

            // Boxes, wheels and motors start at 0.001 scale, while a suspension keeps its prefab
            // scale.
            if (startSmall)
                objectInstantiated.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        }
	}

    public void PartSelected(string partSelected)
    {
        carPart = partSelected;
    }
}
