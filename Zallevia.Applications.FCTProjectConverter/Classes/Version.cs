/*
 * Parses, orders and compares version strings such as "V1.2.3", which hold a required major and
 * minor number and a patch that may be absent. The string constructor checks the shape and then
 * fills the numbers. CompareTo orders by major, then minor, then patch, and ranks an absent patch
 * below any present one. Equals instead lets an absent patch match any patch, and the ==, <, >, <=
 * and >= operators all go through CompareTo.
 */
using System;
using System.Globalization;

using Zallevia.Applications.FCTProjectConverter.Exceptions;

namespace Zallevia.Applications.FCTProjectConverter.Classes
{
    public class Version : IComparable
    {
        #region Properties

        public int Major { get; private set; }
        public int Minor { get; private set; }
        /// <summary>
        /// Null only when the third dotted part of a parsed string is not an integer; the int
        /// constructor always sets it.
        /// </summary>
        public int? Patch { get; private set; }

        /// <summary>
        /// Leaves out the patch, so V1.2.3 and V1.2 both give "V1.2"; GetHashCode relies on this.
        /// </summary>
        public string SimplifiedVersion
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "V{0}.{1}", this.Major, this.Minor);
            }
        }

        #endregion
        #region Constructors

        public Version(string value)
        {
            // Version is in the format "Vx.y.z", where z is optional
            if (!value.StartsWith("V", StringComparison.Ordinal) || value.Split('.').Length != 3)
            {
                // Thrown when there is no leading V or the string does not split into exactly
                // three dotted parts, so "V1.2" is rejected while "V1.2.x" is accepted.
                throw new InvalidVersionStringException(value);
            }

            // TrimStart removes every leading V, so "VV1.2.3" parses as 1.2.3.
            var version            = value.TrimStart('V');
            var versionDigits      = version.Split('.');
            // int.Parse throws FormatException when the major or minor part is not an integer,
            // whereas the patch falls back to null instead.
            this.Major             = int.Parse(versionDigits[0], CultureInfo.InvariantCulture);
            this.Minor             = int.Parse(versionDigits[1], CultureInfo.InvariantCulture);
            int patchValue;
            // For "V1.2.x" TryParse fails and Patch becomes null, so ToString later gives "V1.2".
            if(int.TryParse(versionDigits[2], out patchValue))
            {
                this.Patch = patchValue;
            }
            else
            {
                this.Patch = null;
            }

        }

        public Version(int major, int minor, int patch)
        {
            this.Major = major;
            this.Minor = minor;
            this.Patch = patch;
        }

        #endregion
        #region IComparable

        /// <summary>
        /// Returns 1 for a null or non-Version argument. For example, V1.2.3 compared with V1.3.0
        /// returns -1 at the second minor check.
        /// </summary>
        public int CompareTo(object obj)
        {
            var version = obj as Version;
            if (version == null)
            {
                return 1;
            }

            if (version.Major < this.Major)
            {
                return 1;
            }

            if (version.Major > this.Major)
            {
                return -1;
            }

            if (version.Minor < this.Minor)
            {
                return 1;
            }

            if (version.Minor > this.Minor)
            {
                return -1;
            }

            if (version.Patch == this.Patch)
            {
                return 0;
            }
            
            // Both patches cannot be null here, because equal patches returned above. A missing
            // patch on the other side makes this one greater, so V1.2.3 compared with V1.2 gives
            // 1.
            if(version.Patch == null)
            {
                return 1;
            }
                
            if(this.Patch == null)
            {
                return -1;
            }
                
            if(version.Patch > this.Patch)
            {
                return -1;
            }
                
            if(version.Patch < this.Patch)
            {
                return 1;
            }
                
            return 0;
        }

        #endregion
        #region Methods

        public override string ToString()
        {
            if(this.Patch == null)
            {
                return string.Format(CultureInfo.InvariantCulture, "V{0}.{1}", this.Major, this.Minor);
            }
            return string.Format(CultureInfo.InvariantCulture, "V{0}.{1}.{2}", this.Major, this.Minor, this.Patch);
        }

        public override bool Equals(object obj)
        {
            var v2 = obj as Version;
            if (v2 == null)
            {
                return false;
            }

            var majorsEqual         = v2.Major == this.Major;
            var minorsEqual         = v2.Minor == this.Minor;
            var patchesEqual        = v2.Patch == this.Patch;
            var eitherPatchIsNull   = (this.Patch == null || v2.Patch == null);
            // A null patch on either side counts as a match, so V1.2 equals V1.2.3 here even
            // though CompareTo gives a nonzero result for the same pair.
            if(!patchesEqual && eitherPatchIsNull)
            {
                patchesEqual = true;
            }

            return majorsEqual && minorsEqual && patchesEqual;
        }

        public override int GetHashCode()
        {
            // Equals lets a missing patch match any patch, so the hash leaves the patch out.
            return this.SimplifiedVersion.GetHashCode();
        }

        #endregion
        #region Operators

        /// <summary>
        /// Uses CompareTo rather than Equals, so V1.2 == V1.2.3 is false.
        /// </summary>
        public static Boolean operator == (Version v1, Version v2)
        {
            // X == X returns true
            if (ReferenceEquals(v1, v2))
            {
                return true;
            }

            // X == null returns false
            if ((object)v1 == null || (object)v2 == null)
            {
                return false;
            }

            return v1.CompareTo(v2) == 0;
        }

        public static Boolean operator !=(Version v1, Version v2)
        {
            return !(v1 == v2);
        }

        public static Boolean operator < (Version v1, Version v2)
        {
            // This null test goes through the == operator above, which is true only when v1 is
            // itself null.
            if (v1 == null)
            {
                throw new ArgumentNullException("v1");
            }
            if (v2 == null)
            {
                throw new ArgumentNullException("v2");
            }

            return v1.CompareTo(v2) < 0;
        }

        public static Boolean operator > (Version v1, Version v2)
        {
            if (v1 == null)
            {
                throw new ArgumentNullException("v1");
            }
            if (v2 == null)
            {
                throw new ArgumentNullException("v2");
            }

            return v1.CompareTo(v2) > 0;
        }

        public static Boolean operator <= (Version v1, Version v2)
        {
            // When either argument is null, the < operator throws ArgumentNullException before ==
            // is reached.
            return v1 < v2 || v1 == v2;
        }

        public static Boolean operator >= (Version v1, Version v2)
        {
            return v1 > v2 || v1 == v2;
        }

        #endregion
    }
}
