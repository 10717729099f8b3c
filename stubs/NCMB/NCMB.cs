/*
 * Stand-in for the NCMB client library: only the two types that NCMBHandler.cs names. Nothing
 * calls a member of them.
 */
using System;

namespace NCMB {
	public class NCMBException : Exception { }

	public class NCMBObject { }
}
