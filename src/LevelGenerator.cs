/*
 * Exposes a static generateLevel whose body is empty, so calling it has no effect.
 */
using UnityEngine;

public class LevelGenerator {
    public static void generateLevel(int level) {
    }
}
