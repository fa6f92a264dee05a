/*
 * Copies values by reflection from each readable public property of the source to the
 * destination's writable property of the same name. Names are matched only, so a type mismatch
 * makes SetValue throw.
 */
using System.Linq;

namespace OutlookMailItemTaskPane.Helpers
{
	public static class PropertiesCopier
	{
		/// <summary>
		/// https://stackoverflow.com/questions/1668449/generic-method-to-copy-properties-from-one-object-to-another
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TU"></typeparam>
		/// <param name="source">source object</param>
		/// <param name="dest">destination object</param>
		public static void CopyPropertiesTo<T, TU>(T source, TU dest)
		{
			// Properties come from the static types T and TU, not the objects' runtime types.
			var sourceProps = typeof(T).GetProperties().Where(x => x.CanRead).ToList();
			var destProps = typeof(TU).GetProperties()
					.Where(x => x.CanWrite)
					.ToList();

			foreach (var sourceProp in sourceProps)
			{
				if (destProps.Any(x => x.Name == sourceProp.Name))
				{
					var destProp = destProps.First(x => x.Name == sourceProp.Name);
					destProp.SetValue(dest, sourceProp.GetValue(source, null), null);
				}
			}
		}
	}
}
