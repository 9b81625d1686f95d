/*
 * Descriptor of kind 4 carrying a name, a flags byte, an owning ColumnInfo, column and key arrays,
 * and a primary-key column. All of these are set and read through paired methods, with no checks.
 */
using System;
using System.CodeDom.Compiler;

internal sealed class FieldDescriptor : DescriptorBase
{
    public FieldDescriptor()
    {
    }

    public byte Flags()
    {
        return flags;
    }

    public void Flags(byte newFlags)
    {
        flags = newFlags;
    }

    /// <summary>
    /// Bit 0 of the flags means nullable and bit 1 means unique; other bits are ignored here, so
    /// flags value 3 reports both.
    /// </summary>
    public bool IsNullable()
    {
        return (Flags() & (byte)1) != (byte)0;
    }

    public bool IsUnique()
    {
        return (Flags() & (byte)2) != (byte)0;
    }

    public ColumnInfo Owner()
    {
        return owner;
    }

    public void Owner(ColumnInfo newOwner)
    {
        owner = newOwner;
    }

    public string Name()
    {
        return name;
    }

    public void Name(string newName)
    {
        name = newName;
    }

    public ColumnInfo[] Columns()
    {
        return columns;
    }

    public void Columns(ColumnInfo[] newColumns)
    {
        columns = newColumns;
    }

    public ColumnInfo[] Keys()
    {
        return keys;
    }

    public void Keys(ColumnInfo[] newKeys)
    {
        keys = newKeys;
    }

    public ColumnInfo PrimaryKey()
    {
        return primaryKey;
    }

    public void PrimaryKey(ColumnInfo newPrimaryKey)
    {
        primaryKey = newPrimaryKey;
    }

    public override byte Kind()
    {
        return 4;
    }

    /// <summary>
    /// The arrays are stored and returned by reference, so later changes a caller makes to them
    /// show through here.
    /// </summary>
    private byte flags;
    private ColumnInfo owner;
    private string name;
    private ColumnInfo[] columns;
    private ColumnInfo[] keys;
    private ColumnInfo primaryKey;
}
