/*
 * An enemy's rocket: a bullet mover with its own speed, damage and explosion.
 */
using UnityEngine;

public class enemy_rocket_mover : enemy_bullet_mover {
}
