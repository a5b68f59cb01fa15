/*
 * Marks a block as a save or kill piece from its GameObject name during Awake, choosing its
 * physics layer and palette color, and shrinks it by a tenth of its authored scale.
 */
using System;
using UnityEngine;

public class Brick : MonoBehaviour {

    public ObjectType type;
    private Rigidbody rigidbody;

    private void Awake()
    {
        setLayer();
        // The scale is multiplied rather than set, so an authored scale of 2 becomes 1.8.
        transform.localScale *=0.9f;
    }

    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
    }

    private void addRigidBody()
    {
        Rigidbody rb =gameObject.AddComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
        rb.drag = 2f;
    }

    public void setLayer()
    {
        var color = GetComponent<ColoredObject>();
        // Names with "save" become layer 10 with SaveColor, others become layer 9 with KillColor.
        if (gameObject.name.Contains("save"))
        {
            gameObject.layer = 10;
            color.color = ObjectColor.SaveColor;
        }
        else
        {
            gameObject.layer = 9;
            color.color = ObjectColor.KillColor;
        }
        color.setMaterial();
    }
}
