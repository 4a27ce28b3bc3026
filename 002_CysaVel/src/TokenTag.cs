/*
 * Tags for multi-character tokens, numbered from 256 to stay clear of ASCII codes, which
 * single-character tokens use as their tag; tag 0 serves as ReversePolishNotation's stack marker.
 */
using UnityEngine;

public class TokenTag
{
    public const int NUM = 256;  //数字=  
    public const int ID = 257;   //变量， 标识符=  
    public const int TRUE = 258; //真=  
    public const int FALSE = 259;//假=
    public const int AND = 260; //&&= 
    public const int EQ = 261; //==
    public const int GE = 263; //>=(>=大于等于)
    public const int LE = 267; //<= (小于等于)
    public const int OR = 271;  //||=
    public const int REAL = 272; //小数=
    public const int NE = 273;//!=
}
