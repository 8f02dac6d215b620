/*
 * Checks whether an id is already used by an entity, trigger, text, sound or light in any layer of
 * any map of a level, and defines a simple string-to-int pair type.
 */
using System;
using System.Linq;
using PBInterface;

namespace MiriVia
{
    /// <summary>
    /// Pairs a string key with an integer value; both can be changed after construction.
    /// </summary>
    public class ContainerType
    {
        public string Key { get; set; }
        public int Value { get; set; }

        public ContainerType(string pkey, int pvalue)
        {
            this.Key = pkey;
            this.Value = pvalue;
        }
    }

    public static class EditorUtilities
    {
        /// <summary>
        /// Returns true at the first layer holding an entity, trigger, text, sound or light whose
        /// id matches idtocheck after both sides are upper-cased. The match is on the object's
        /// reference to refobject, so an object being renamed is not counted against its own id.
        /// With refobject null, every match counts. Returns false when no layer matches.
        /// </summary>
        public static bool ObjectIdExist(Level olevel, string idtocheck, object refobject = null)
        {
            Int32 oCount = 0;
            foreach (var t in olevel.map_array)
            {
                foreach (var l in t.layer_array)
                {
                    // Plain assignment restarts the count for each layer, so every layer is judged
                    // alone and any nonzero total ends the search.
                    oCount = l.entity_array.Count(p => p.entity_id.ToUpper() == idtocheck.ToUpper()
                        && p != refobject);

                    oCount += l.trigger_array.Count(p => p.trigger_id.ToUpper() == idtocheck.ToUpper()
                        && p != refobject);

                    oCount += l.text_array.Count(p => p.text_id.ToUpper() == idtocheck.ToUpper()
                        && p != refobject);

                    oCount += l.sound_array.Count(p => p.sound_id.ToUpper() == idtocheck.ToUpper()
                        && p != refobject);

                    oCount += l.light_array.Count(p => p.light_id.ToUpper() == idtocheck.ToUpper()
                        && p != refobject);

                    if (oCount != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
