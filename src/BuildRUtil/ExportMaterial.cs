/*
 * Groups a material with its name, file path and a generated flag.
 */
using UnityEngine;

namespace BuildRUtil
{
	public struct ExportMaterial
	{
		public string name;

		public Material material;

		public string filepath;

		public bool generated;
	}
}
