namespace IWshRuntimeLibrary
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    /// <summary>
    /// Only the members used here are declared. The calls go through the vtable, so each
    /// _VtblGap method stands for the slots of the members left out (Arguments; Hotkey,
    /// IconLocation and RelativePath; WindowStyle; Load), in the Script Host shortcut's order.
    /// </summary>
    [ComImport, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), TypeIdentifier, DefaultMemberAttribute("FullName")]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        void _VtblGap1_2();

        [DispId(1001)]
        string Description { [DispId(1001)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1001)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        void _VtblGap2_5();

        [DispId(1005)]
        string TargetPath { [DispId(1005)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1005)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        void _VtblGap3_2();

        [DispId(1007)]
        string WorkingDirectory { [DispId(1007)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1007)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        void _VtblGap4_1();

        /// <summary>
        /// Nothing is written to disk until Save is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2001)]
        void Save();
    }
}
