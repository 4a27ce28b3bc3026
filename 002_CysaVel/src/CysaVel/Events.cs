/*
 * Delegate types that serve as callback signatures across the client. Most names give the return
 * type first and then the parameter types, so Void_Int_Int takes two ints and returns nothing.
 * Several are used as callback parameters in the interfaces in this document: Void_Str_Obj and
 * Void_Void by resource loading, Void_String by timers, Void_StoryMono by story playback.
 */
using UnityEngine;
using System;
using CysaVel;

namespace CysaVel
{
    /// <summary>
    /// Reverses the usual naming: returns an int and takes no arguments.
    /// </summary>
    public delegate int Int_Void();
    public delegate string String_Void();

    /// <summary>
    /// Receives the packet together with a success flag, so a handler must check bSuccess before
    /// trusting receiveData.
    /// </summary>
    public delegate void HttpHandler(ReceivedPacket receiveData, bool bSuccess);

    /// <summary>
    /// Carries an error code plus two untyped objects, which the handler has to cast itself.
    /// </summary>
    public delegate void LogicDelegate(int errorCode, object extraObj, object customObj);
}

namespace CysaVel
{
    // void
    public delegate void Void_Void();
    // int
    public delegate void Void_Int(int a);
    //int int
    public delegate void Void_Int_Int(int a, int b);
    public delegate void Void_Int_Int_Int(int a, int b, int c);
    // string
    public delegate void Void_String(string str);
    //String,int
    public delegate void Void_String_Int(string s, int a);
    // bool
    public delegate void Void_Bool(bool bo);
    // Object
    public delegate void Void_Object(object obj);
    //float
    public delegate void Void_Float(float num);
    //string bool
    public delegate void Void_StringBool(string str, bool bo);
    //string,object
    public delegate void Void_Str_Obj(string str, object obj);
    //Longone Int two
    public delegate void Void_Long_Int(long a, int b);
    //string string
    public delegate void Void_String_String(string a, string b);
    //string bool string
    public delegate void Void_String_Bool_String(string a, bool b, string c);
    //GameObject
    public delegate void Void_GameObject(GameObject go);
    //BattleUIBase
    public delegate void Void_BattleUIBase(BattleUIBase uibase);
    //LoaderBase
    public delegate void Void_LoaderBase(LoaderBase loader);
}

// Story回调
namespace CysaVel
{
    /// <summary>
    /// Story callback that receives the StoryMonoHandler; IStoryPlayer.PlayStory takes it as its
    /// role-arrangement callback.
    /// </summary>
    public delegate void Void_StoryMono(StoryMonoHandler hdMono);
}
