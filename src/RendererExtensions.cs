/*
 * Tests a renderer's world bounds against a camera's frustum planes to report visibility.
 */
using UnityEngine;

public static class RendererExtensions {
		public static bool IsVisibleFrom(this Renderer renderer, Camera camera) {
				Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
				return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
		}
}
