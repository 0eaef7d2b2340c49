/*
 * Tag enums for decoding binary data tables: value type, list or dict wrapping, and whether a
 * table is indexed, int-keyed or string-keyed.
 */
using System;
using System.Collections.Generic;

namespace DataBase
{
    enum DBBinData
    {
        Null,
        Int,
        Bool,
        Float,
        String
    }

    enum DBBinCOMPLEX
    { 
        None,
        List,
        Dict
    }

    enum DBBinMODE
    {
        Array,      // 数组
        IntDict,    // 字典,以int为key
        StrDict     // 字典以Str为key
    }
}
