using System;
using UnityEngine;

/**
 * 
 * Расширение стандартных математических методов.
 * Из-за конвертирования методов, выглядит как огород.
 * Но это аля StaticImport в Java и возможность не писать длинные пути к методам.
 * 
 **/

public class GMath {
	//возвращения векторов типа это 0 у game object
    public static Vector2 VECTOR_ZERO = new Vector2(-1000, -1000);
	//константы значения null при типе double
    public static Vector2 VECTOR_NULL = new Vector2(-2000, -2000);
	/// <summary>
	/// The Vector2 converts implicitly, so z is 0.
	/// </summary>
	public static Vector3 VECTOR_3_NULL = new Vector2(-2000, -2000);

	//конвертирования из радиан в градусы
	public static float radToDeg(float radian) {
		return (float)(radian * 180.0 / Math.PI);
	}

	public static float degToRad(float degree) {
		return (float)(degree * Math.PI / 180.0);
	}

	//получает угол на основе векторов
	public static float getAngleDeg(Vector2 vec) {
		// Returns degrees in (-180, 180].
		return (float)(Math.Atan2(vec.y, vec.x) * 180.0 / Math.PI);
	}
	
	//получает угол на основе векторов
	public static float getAngleDeg(float y, float x) {
		return (float)(Math.Atan2(y, x) * 180.0 / Math.PI);
	}

	//получает процент
	public static float getProcent(float value1, float value2) {
		// Negative ratios are clamped to 0. A zero value2 gives infinity or NaN, and NaN also
		// returns 0.
		float procent = value1 / value2;
		return (procent > 0) ? procent : 0;
	}

	//получает расстояние между точками
	public static float getDistanceBetween2(Vector2 pos1, Vector2 pos2) {
		float dx2 = pos1.x - pos2.x;
		float dy2 = pos1.y - pos2.y;
		return (float)Math.Sqrt(dx2 * dx2 + dy2 * dy2);
	}
}
