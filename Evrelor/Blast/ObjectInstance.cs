using System;

namespace Evrelor.Blast {
	// A struct that represents an object in a single level's
	// object list.  This lets the user easily work with
	// individual objects instead of having to deal with
	// the object list's formatting.
	//
	// IMPORTANT! The integrity of referencing a particular
	// ObjectInstance is not ensured like a list in most other
	// programming languages.  If an ObjectInstance is deleted
	// from the ObjectList, any other ObjectInstances in that
	// world pointing to objects later in that object list will
	// have their objects erroneously changed.  The onus is
	// on the programmer to not let that happen... utilise the
	// ObjectIndex where necessary to store certain objects
	// instead of ObjectInstances, and make code using them safe
	// when a possible object deletion occurs inside the loop.
	public struct ObjectInstance {
		private LevelObjectList data;
		private int index;

		/// <summary>
		/// Has a null list, so IsEmpty is true; reading or setting Type, X or Y on it calls into a
		/// null list.
		/// </summary>
		public static readonly ObjectInstance Empty = new ObjectInstance();
		/// <summary>
		/// The index is not checked against the list's length here.
		/// </summary>
		public ObjectInstance(LevelObjectList data, int index) {
			this.data = data;
			this.index = index;
		}

		public TankObjectType Type {
			get {
				return data.GetObjType(index);

			}set {
				data.SetObjType(index, value);
			}
		}
		public int X {
			get {
				return data.GetObjX(index);
			}set {
				// Only the low byte is stored; in an unchecked context 300 becomes 44.
				data.SetObjX(index, (byte) value);
			}	
		} 
		public int Y {
			get {
				return data.GetObjY(index);
			}set {
				data.SetObjY(index, (byte) value);
			}
		}
		public LevelPoint Location {
			get {
				return new LevelPoint(X, Y);
			}set {
				X = value.X;
				Y = value.Y;
			}
		}
		public int Index {
			get {
				return index;
			}
		}
		public bool IsEmpty {
			get {
				return data == null;
			}
		}
		public override bool Equals(object obj) {
			if (obj is ObjectInstance)
				return Equals((ObjectInstance) obj);
			return base.Equals(obj);
		}
		public bool Equals(ObjectInstance o) {
			// Equal only when both refer to the same list object, not merely an equal list, and
			// the same index.
			return ((object) o.data == (object) data & o.index == index);
		}
		public override int GetHashCode() {
			return (data == null ? 0 : data.GetHashCode()) | index.GetHashCode();
		}
		public static bool operator ==(ObjectInstance a, ObjectInstance b) {
			return a.Equals(b);
		}
		public static bool operator !=(ObjectInstance a, ObjectInstance b) {
			return !(a == b);
		}
	}
}
