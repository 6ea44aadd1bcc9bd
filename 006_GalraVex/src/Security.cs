/*
 * Declares sequential-layout structs matching the Windows SECURITY_DESCRIPTOR and
 * SECURITY_ATTRIBUTES records, so they can be marshalled to native calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;


namespace GalraVex
{
	/// <summary>
	/// Security Descriptor
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct SECURITY_DESCRIPTOR
	{
		private byte Revision;
		private byte Sbz1;
		private ushort Control;
		private IntPtr Owner;
		private IntPtr Group;
		private IntPtr Sacl;
		private IntPtr Dacl;
	}
	/// <summary>
	/// Security Attributes
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct SECURITY_ATTRIBUTES
	{
		/// <summary>
		/// Holds the struct's size in bytes, which native callers read, as from Marshal.SizeOf.
		/// </summary>
		public int nLength;
		public IntPtr lpSecurityDescriptor;
		public bool bInheritHandle;

	}
}
