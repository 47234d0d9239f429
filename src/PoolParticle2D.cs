/*
 * A sprite particle that, each time it is pulled, draws a random lifetime, velocity, spin, z
 * angle, scale and sprite within set ranges. It then moves under constant acceleration and spins
 * until its lifetime ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PoolParticle2D : ObjectPoolObj {
    //Use startLifeTime as Min LifeTime.
    public float maxLifeTime;
    //Use startVelocities
    public Vector2 startVelocityMin;
    public Vector2 startVelocityMax;
    protected Vector2 velocity;

    public Vector2 constantAcceleration;

    public float startAngleMin = 0;
    public float startAngleMax = 0;
    public float startAngularVelocityMin;
    public float startAngularVelocityMax;
    protected float angularVelocity;

    public float startScaleMin;
    public float startScaleMax;
    protected float scale;

    protected SpriteRenderer spriteRenderer;
    public List<Sprite> possibleSprites;

    void Awake() {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }
    public override void Initialize() {
        // The base sets lifeTimer to lifeTime, and it is then redrawn between lifeTime and
        // maxLifeTime, so bounds of 1 and 3 give any lifetime from 1 to 3 seconds.
        base.Initialize();

        //Linear Value Extremations
        lifeTimer = UnityEngine.Random.Range(lifeTime, maxLifeTime);
        velocity = new Vector2(UnityEngine.Random.Range(startVelocityMin.x, startVelocityMax.x), UnityEngine.Random.Range(startVelocityMin.y, startVelocityMax.y));
        angularVelocity = UnityEngine.Random.Range(startAngularVelocityMin, startAngularVelocityMax);

        //Initial Rotation
        Vector3 tempV = transform.localEulerAngles;
        // Only the z angle is randomized; the existing x and y rotation are kept.
        tempV.z = UnityEngine.Random.Range(startAngleMin, startAngleMax);
        transform.localEulerAngles = tempV;

        //Check Scale Random params, otherwise gets original transform scale and uses that
        if (startScaleMin > 0 || startScaleMax > 0) {
            // Scale is drawn only when a bound is above zero; with both bounds at zero the
            // transform keeps its current scale, and a drawn value applies to all three axes.
            scale = UnityEngine.Random.Range(startScaleMin, startScaleMax);
            transform.localScale = Vector3.one * scale;
        }

        //Check Random Sprite
        if (possibleSprites.Count > 0) {
            // Integer Random.Range excludes its upper bound, so every listed sprite can be picked
            // and the index stays in range.
            spriteRenderer.sprite = possibleSprites[UnityEngine.Random.Range(0,possibleSprites.Count)];
        }
    }

    protected override void PoolObjUpdate() {
        // The lifetime check runs first, and the motion below still applies on the frame the
        // particle times out.
        base.PoolObjUpdate();

        //Accelerate
        velocity += (constantAcceleration * Time.deltaTime);

        //Physics Movement
        Vector3 p = transform.position;
        // Velocity is updated before the move, so acceleration (0, -10) at 0.02 s per frame lowers
        // velocity.y by 0.2 and the move then uses the new value; z is never changed.
        p.x += (velocity.x * Time.deltaTime);
        p.y += (velocity.y * Time.deltaTime);
        transform.position = p;

        Vector3 currentRotation = transform.localEulerAngles;
        currentRotation.z += (angularVelocity * Time.deltaTime);
        transform.localEulerAngles = currentRotation;
    }
}
