/*
 * Builds the HLSL word table in the same way as the GLSL one. The base SLDictionary is constructed
 * first, then each word is added once with one SLIntellisenserType category, so the table is
 * complete when the object exists. This table uses five categories, adding SpecialKeyword for
 * effect-state objects, resource declarations and attribute words. Preprocessor directives are
 * stored with their leading #, and shader profiles and semantics go under Enum. Several words
 * appear in two spellings that differ only in case, each added with its own category.
 */
using System;
using Microsoft.VisualStudio.Text.Classification;

namespace Highlighterr
{
    /// <summary>
    /// Holds no state beyond what SLDictionary keeps; only the constructor's word list
    /// distinguishes it.
    /// </summary>
    class HLSLDictionary : SLDictionary
    {
        public HLSLDictionary()
            : base()
        {
            // === Intellisenser Types ===
            SLIntellisenserType iskw = SLIntellisenserType.Keyword;
            SLIntellisenserType iskwspec = SLIntellisenserType.SpecialKeyword;
            SLIntellisenserType istype = SLIntellisenserType.Type;
            SLIntellisenserType isenum = SLIntellisenserType.Enum;
            SLIntellisenserType isfunc = SLIntellisenserType.Function;
            // ===========================

            this.Add("#define", iskw);
            this.Add("#elif", iskw);
            this.Add("#else", iskw);
            this.Add("#endif", iskw);
            this.Add("#error", iskw);
            this.Add("#if", iskw);
            this.Add("#ifdef", iskw);
            this.Add("#ifndef", iskw);
            this.Add("#include", iskw);
            this.Add("#line", iskw);
            this.Add("#pragma", iskw);
            this.Add("#undef", iskw);
            // Shader profile names such as vs_1_1 and ps_5_0 are filed under Enum. Each profile is
            // one exact string, so an unlisted one such as ps_1_1 is not found.
            this.Add("vs_1_1", isenum);
            this.Add("ps_2_0", isenum);
            this.Add("vs_2_0", isenum);
            this.Add("ps_2_x", isenum);
            this.Add("vs_2_x", isenum);
            this.Add( "ps_3_0", isenum );
            this.Add( "vs_3_0", isenum );
            this.Add( "gs_4_0", isenum );
            this.Add( "ps_4_0", isenum );
            this.Add( "vs_4_0", isenum );
            this.Add( "gs_4_1", isenum );
            this.Add( "ps_4_1", isenum );
            this.Add( "vs_4_1", isenum );
            this.Add( "cs_4_0", isenum );
            this.Add( "cs_4_1", isenum );
            this.Add( "cs_5_0", isenum );
            this.Add( "ds_5_0", isenum );
            this.Add( "gs_5_0", isenum );
            this.Add( "hs_5_0", isenum );
            this.Add( "ps_5_0", isenum );
            this.Add( "vs_5_0", isenum );
            // Effect-state objects and resource keywords are mixed into the alphabetical keyword
            // run but carry SpecialKeyword. Examples are blendstate, cbuffer and sampler_state. As
            // a result, neighbouring words like bool and blendstate end up in different
            // categories.
            this.Add("blendstate", iskwspec);
            this.Add("bool", iskw);
            this.Add("break", iskw);
            this.Add("buffer", iskwspec);
            this.Add("cbuffer", iskwspec);
            this.Add("class", iskw);
            this.Add("compile", iskw);
            this.Add("const", iskw);
            this.Add("continue", iskw);
            this.Add("depthstencilstate", iskwspec);
            this.Add("depthstencilview", iskwspec);
            this.Add("discard", iskw);
            this.Add("do", iskw);
            this.Add("double", iskw);
            this.Add("else", iskw);
            this.Add("extern", iskw);
            this.Add("false", iskw);
            this.Add("for", iskw);
            this.Add("geometryshader", iskwspec);
            this.Add("groupshared", iskw);
            this.Add("half", iskw);
            this.Add("if", iskw);
            this.Add("in", iskw);
            this.Add("inline", iskw);
            this.Add("inout", iskw);
            this.Add("int", iskw);
            this.Add("interface", iskw);
            this.Add("matrix", iskw);
            this.Add("namespace", iskw);
            this.Add("nointerpolation", iskw);
            this.Add("out", iskw);
            this.Add("pass", iskw);
            this.Add("pixelshader", iskwspec);
            this.Add("precise", iskw);
            this.Add("rasterizerstate", iskwspec);
            this.Add("rendertargetview", iskwspec);
            this.Add("return", iskw);
            this.Add("register", iskw);
            this.Add("sampler", iskwspec);
            this.Add("sampler1d", iskwspec);
            this.Add("sampler2d", iskwspec);
            this.Add("sampler3d", iskwspec);
            this.Add("samplercube", iskwspec);
            this.Add("sampler_state", iskwspec);
            this.Add("samplerstate", iskwspec);
            this.Add("samplercomparisonstate", iskwspec);
            this.Add("shared", iskw);
            this.Add("stateblock", iskwspec);
            this.Add("stateblock_state", iskwspec);
            this.Add("static", iskw);
            this.Add("string", iskw);
            this.Add("struct", iskw);
            this.Add("switch", iskw);
            this.Add("tbuffer", iskwspec);
            this.Add("technique", iskw);
            this.Add("technique10", iskw);
            // "texture" is added with SLIntellisenserType.Type written out, the same value istype
            // holds. It is therefore a Type entry, while texture1d and the other lowercase texture
            // kinds below are SpecialKeyword.
            this.Add("texture", SLIntellisenserType.Type);
            // The lowercase texture kinds here are SpecialKeyword, but the capitalised Texture1D,
            // Texture2D and so on further down are Type. The two spellings are separate strings,
            // each with its own category; keep both when editing.
            this.Add("texture1d", iskwspec);
            this.Add("texture1darray", iskwspec);
            this.Add("texture2d", iskwspec);
            this.Add("texture2darray", iskwspec);
            this.Add("texture2dms", iskwspec);
            this.Add("texture2dmsarray", iskwspec);
            this.Add("texture3d", iskwspec);
            this.Add("texturecube", iskwspec);
            this.Add("texturecubearray", iskwspec);
            this.Add("true", iskw);
            this.Add("typedef", iskw);
            this.Add("uniform", iskw);
            this.Add("uint", iskw);
            this.Add("ulong", iskw);
            this.Add("vector", iskw);
            this.Add("vertexshader", iskwspec);
            this.Add("void", iskw);
            this.Add("volatile", iskw);
            this.Add("while", iskw);
            // Scalar, vector and matrix names are plain Keyword. Only float, float2 to float4 and
            // the square float2x2 to float4x4 are listed, so names like int3 or float3x4 are not
            // entries.
            this.Add("object", iskw);
            this.Add("scalar", iskw);
            this.Add("float", iskw);
            this.Add("float2", iskw);
            this.Add("float3", iskw);
            this.Add("float4", iskw);
            this.Add("float2x2", iskw);
            this.Add("float3x3", iskw);
            this.Add("float4x4", iskw);
            // From auto through virtual come C++ words, all under the plain Keyword category with
            // nothing to mark them apart from shader keywords.
            this.Add("auto", iskw);
            this.Add("case", iskw);
            this.Add("catch", iskw);
            this.Add("char", iskw);
            this.Add("const_cast", iskw);
            this.Add("default", iskw);
            this.Add("delete", iskw);
            this.Add("dynamic_cast", iskw);
            this.Add("enum", iskw);
            this.Add("explicit", iskw);
            this.Add("friend", iskw);
            this.Add("goto", iskw);
            this.Add("long", iskw);
            this.Add("mutable", iskw);
            this.Add("new", iskw);
            this.Add("operator", iskw);
            this.Add("private", iskw);
            this.Add("protected", iskw);
            this.Add("public", iskw);
            this.Add("reinterpret_cast", iskw);
            this.Add("short", iskw);
            this.Add("signed", iskw);
            this.Add("sizeof", iskw);
            this.Add("static_cast", iskw);
            this.Add("template", iskw);
            this.Add("this", iskw);
            this.Add("throw", iskw);
            this.Add("try", iskw);
            this.Add("typename", iskw);
            this.Add("union", iskw);
            this.Add("unsigned", iskw);
            this.Add("using", iskw);
            this.Add("virtual", iskw);
            // These semantics are uppercase and filed under Enum. TEXCOORD0 through TEXCOORD15 are
            // sixteen separate entries, so TEXCOORD16 or a lowercase "texcoord0" is not in this
            // table.
            this.Add( "SV_TARGET", isenum );
            this.Add( "SV_POSITION", isenum );
            this.Add( "SV_DEPTH", isenum );
            this.Add( "SV_VERTEXID", isenum );
            this.Add( "POSITION", isenum );
            this.Add( "NORMAL", isenum );
            this.Add( "COLOR", isenum );
            this.Add( "TEXCOORD0", isenum );
            this.Add( "TEXCOORD1", isenum );
            this.Add( "TEXCOORD2", isenum );
            this.Add( "TEXCOORD3", isenum );
            this.Add( "TEXCOORD4", isenum );
            this.Add( "TEXCOORD5", isenum );
            this.Add( "TEXCOORD6", isenum );
            this.Add( "TEXCOORD7", isenum );
            this.Add( "TEXCOORD8", isenum );
            this.Add( "TEXCOORD9", isenum );
            this.Add( "TEXCOORD10", isenum );
            this.Add( "TEXCOORD11", isenum );
            this.Add( "TEXCOORD12", isenum );
            this.Add( "TEXCOORD13", isenum );
            this.Add( "TEXCOORD14", isenum );
            this.Add( "TEXCOORD15", isenum );
            // Intrinsic functions follow, each under Function. Names keep their casing, so
            // AllMemoryBarrier and D3DCOLORtoUBYTE4 are entries only in exactly that spelling.
            this.Add( "abs", isfunc );
            this.Add( "acos", isfunc );
            this.Add( "all", isfunc );
            this.Add( "AllMemoryBarrier", isfunc );
            this.Add( "AllMemoryBarrierWithGroupSync", isfunc );
            this.Add( "any", isfunc );
            this.Add( "asdouble", isfunc );
            this.Add( "asfloat", isfunc );
            this.Add( "asin", isfunc );
            this.Add( "asint", isfunc );
            this.Add( "asuint", isfunc );
            this.Add( "atan", isfunc );
            this.Add( "atan2", isfunc );
            this.Add( "ceil", isfunc );
            // "clamp" here is a Function, while the uppercase "CLAMP" near the end is an Enum. The
            // two differ only in case and are added as separate entries.
            this.Add( "clamp", isfunc );
            this.Add( "clip", isfunc );
            this.Add( "cos", isfunc );
            this.Add( "cosh", isfunc );
            this.Add( "countbits", isfunc );
            this.Add( "cross", isfunc );
            this.Add( "D3DCOLORtoUBYTE4", isfunc );
            this.Add( "ddx", isfunc );
            this.Add( "ddx_coarse", isfunc );
            this.Add( "ddx_fine", isfunc );
            this.Add( "ddy", isfunc );
            this.Add( "ddy_coarse", isfunc );
            this.Add( "ddy_fine", isfunc );
            this.Add( "degrees", isfunc );
            this.Add( "determinant", isfunc );
            this.Add( "DeviceMemoryBarrier", isfunc );
            this.Add( "DeviceMemoryBarrierWithGroupSync", isfunc );
            this.Add( "distance", isfunc );
            this.Add( "dot", isfunc );
            this.Add( "dst", isfunc );
            this.Add( "EvaluateAttributeAtCentroid", isfunc );
            this.Add( "EvaluateAttributeAtSample", isfunc );
            this.Add( "EvaluateAttributeSnapped", isfunc );
            this.Add( "exp", isfunc );
            this.Add( "exp2", isfunc );
            this.Add( "f16tof32", isfunc );
            this.Add( "f32tof16", isfunc );
            this.Add( "faceforward", isfunc );
            this.Add( "firstbithigh", isfunc );
            this.Add( "firstbitlow", isfunc );
            this.Add( "floor", isfunc );
            this.Add( "fmod", isfunc );
            this.Add( "frac", isfunc );
            this.Add( "frexp", isfunc );
            this.Add( "fwidth", isfunc );
            this.Add( "GetRenderTargetSampleCount", isfunc );
            this.Add( "GetRenderTargetSamplePosition", isfunc );
            this.Add( "GroupMemoryBarrier", isfunc );
            this.Add( "GroupMemoryBarrierWithGroupSync", isfunc );
            this.Add( "InterlockedAdd", isfunc );
            this.Add( "InterlockedAnd", isfunc );
            this.Add( "InterlockedCompareExchange", isfunc );
            this.Add( "InterlockedCompareStore", isfunc );
            this.Add( "InterlockedExchange", isfunc );
            this.Add( "InterlockedMax", isfunc );
            this.Add( "InterlockedMin", isfunc );
            this.Add( "InterlockedOr", isfunc );
            this.Add( "InterlockedXor", isfunc );
            this.Add( "isfinite", isfunc );
            this.Add( "isinf", isfunc );
            this.Add( "isnan", isfunc );
            this.Add( "ldexp", isfunc );
            this.Add( "length", isfunc );
            this.Add( "lerp", isfunc );
            this.Add( "lit", isfunc );
            this.Add( "log", isfunc );
            this.Add( "log10", isfunc );
            this.Add( "log2", isfunc );
            this.Add( "mad", isfunc );
            this.Add( "max", isfunc );
            this.Add( "min", isfunc );
            this.Add( "modf", isfunc );
            this.Add( "mul", isfunc );
            this.Add( "noise", isfunc );
            this.Add( "normalize", isfunc );
            this.Add( "pow", isfunc );
            this.Add( "Process2DQuadTessFactorsAvg", isfunc );
            this.Add( "Process2DQuadTessFactorsMax", isfunc );
            this.Add( "Process2DQuadTessFactorsMin", isfunc );
            this.Add( "ProcessIsolineTessFactors", isfunc );
            this.Add( "ProcessQuadTessFactorsAvg", isfunc );
            this.Add( "ProcessQuadTessFactorsMax", isfunc );
            this.Add( "ProcessQuadTessFactorsMin", isfunc );
            this.Add( "ProcessTriTessFactorsAvg", isfunc );
            this.Add( "ProcessTriTessFactorsMax", isfunc );
            this.Add( "ProcessTriTessFactorsMin", isfunc );
            this.Add( "radians", isfunc );
            this.Add( "rcp", isfunc );
            this.Add( "reflect", isfunc );
            this.Add( "refract", isfunc );
            this.Add( "reversebits", isfunc );
            this.Add( "round", isfunc );
            this.Add( "rsqrt", isfunc );
            this.Add( "saturate", isfunc );
            this.Add( "sign", isfunc );
            this.Add( "sin", isfunc );
            this.Add( "sincos", isfunc );
            this.Add( "sinh", isfunc );
            this.Add( "smoothstep", isfunc );
            this.Add( "sqrt", isfunc );
            this.Add( "step", isfunc );
            this.Add( "tan", isfunc );
            this.Add( "tanh", isfunc );
            // Each texture lookup function and its bias, grad, lod and proj forms is a separate
            // entry. That gives five per family across tex1D, tex2D, tex3D and texCUBE.
            this.Add( "tex1D", isfunc );
            this.Add( "tex1Dbias", isfunc );
            this.Add( "tex1Dgrad", isfunc );
            this.Add( "tex1Dlod", isfunc );
            this.Add( "tex1Dproj", isfunc );
            this.Add( "tex2D", isfunc );
            this.Add( "tex2Dbias", isfunc );
            this.Add( "tex2Dgrad", isfunc );
            this.Add( "tex2Dlod", isfunc );
            this.Add( "tex2Dproj", isfunc );
            this.Add( "tex3D", isfunc );
            this.Add( "tex3Dbias", isfunc );
            this.Add( "tex3Dgrad", isfunc );
            this.Add( "tex3Dlod", isfunc );
            this.Add( "tex3Dproj", isfunc );
            this.Add( "texCUBE", isfunc );
            this.Add( "texCUBEbias", isfunc );
            this.Add( "texCUBEgrad", isfunc );
            this.Add( "texCUBElod", isfunc );
            this.Add( "texCUBEproj", isfunc );
            this.Add( "transpose", isfunc );
            this.Add( "trunc", isfunc );
            // Attribute words such as numthreads and maxvertexcount are SpecialKeyword, the same
            // category as the effect-state words above. They are stored as bare words without
            // brackets.
            this.Add( "maxvertexcount", iskwspec );
            this.Add( "domain", iskwspec );
            this.Add( "earlydepthstencil", iskwspec );
            this.Add( "instance", iskwspec );
            this.Add( "maxtessfactor", iskwspec );
            this.Add( "numthreads", iskwspec );
            this.Add( "outputcontrolpoints", iskwspec );
            this.Add( "outputtopology", iskwspec );
            this.Add( "partitioning", iskwspec );
            this.Add( "patchconstantfunc", iskwspec );
            // Resource object types use mixed case and the Type category. "Buffer" here is Type,
            // while the lowercase "buffer" above is SpecialKeyword. There is no capitalised
            // TextureCube entry, only the lowercase texturecube.
            this.Add( "AppendStructuredBuffer", istype );
            this.Add( "Buffer", istype );
            this.Add( "ByteAddressBuffer", istype );
            this.Add( "ConsumeStructuredBuffer", istype );
            this.Add( "InputPatch", istype );
            this.Add( "OutputPatch", istype );
            this.Add( "RWBuffer", istype );
            this.Add( "RWByteAddressBuffer", istype );
            this.Add( "RWStructuredBuffer", istype );
            this.Add( "RWTexture1D", istype );
            this.Add( "RWTexture1DArray", istype );
            this.Add( "RWTexture2D", istype );
            this.Add( "RWTexture2DArray", istype );
            this.Add( "RWTexture3D", istype );
            this.Add( "StructuredBuffer", istype );
            this.Add( "Texture1D", istype );
            this.Add( "Texture1DArray", istype );
            this.Add( "Texture2D", istype );
            this.Add( "Texture2DArray", istype );
            this.Add( "Texture2DMS", istype );
            this.Add( "Texture2DMSArray", istype );
            this.Add( "Texture3D", istype );
            // This second run of SV_ semantics keeps mixed case (SV_DispatchThreadID), whereas the
            // earlier four, such as SV_TARGET, are all uppercase. Each is stored exactly as given.
            this.Add( "SV_DispatchThreadID", isenum );
            this.Add( "SV_DomainLocation", isenum );
            this.Add( "SV_GroupID", isenum );
            this.Add( "SV_GroupIndex", isenum );
            this.Add( "SV_GroupThreadID", isenum );
            this.Add( "SV_GSInstanceID", isenum );
            this.Add( "SV_InsideTessFactor", isenum );
            this.Add( "SV_OutputControlPointID", isenum );
            this.Add( "SV_TessFactor", isenum );
            // Filter mode names follow, all Enum. Each of the nine plain names has a COMPARISON_
            // counterpart listed as its own entry, nine of each.
            this.Add( "MIN_MAG_MIP_POINT", isenum );
            this.Add( "MIN_MAG_POINT_MIP_LINEAR", isenum );
            this.Add( "MIN_POINT_MAG_LINEAR_MIP_POINT", isenum );
            this.Add( "MIN_POINT_MAG_MIP_LINEAR", isenum );
            this.Add( "MIN_LINEAR_MAG_MIP_POINT", isenum );
            this.Add( "MIN_LINEAR_MAG_POINT_MIP_LINEAR", isenum );
            this.Add( "MIN_MAG_LINEAR_MIP_POINT", isenum );
            this.Add( "MIN_MAG_MIP_LINEAR", isenum );
            this.Add( "ANISOTROPIC", isenum );
            this.Add( "COMPARISON_MIN_MAG_MIP_POINT", isenum );
            this.Add( "COMPARISON_MIN_MAG_POINT_MIP_LINEAR", isenum );
            this.Add( "COMPARISON_MIN_POINT_MAG_LINEAR_MIP_POINT", isenum );
            this.Add( "COMPARISON_MIN_POINT_MAG_MIP_LINEAR", isenum );
            this.Add( "COMPARISON_MIN_LINEAR_MAG_MIP_POINT", isenum );
            this.Add( "COMPARISON_MIN_LINEAR_MAG_POINT_MIP_LINEAR", isenum );
            this.Add( "COMPARISON_MIN_MAG_LINEAR_MIP_POINT", isenum );
            this.Add( "COMPARISON_MIN_MAG_MIP_LINEAR", isenum );
            this.Add( "COMPARISON_ANISOTROPIC", isenum );
            // TEXT_1BIT stands alone between the filter and address-mode names and is also an Enum
            // entry.
            this.Add( "TEXT_1BIT", isenum );
            // Address modes WRAP through MIRROR_ONCE are uppercase Enum entries; "CLAMP" here is
            // distinct from the lowercase clamp Function.
            this.Add( "WRAP", isenum );
            this.Add( "MIRROR", isenum );
            this.Add( "CLAMP", isenum );
            this.Add( "BORDER", isenum );
            this.Add( "MIRROR_ONCE", isenum );
            // Comparison function names NEVER through ALWAYS make eight more uppercase Enum
            // entries.
            this.Add( "NEVER", isenum );
            this.Add( "LESS", isenum );
            this.Add( "EQUAL", isenum );
            this.Add( "LESS_EQUAL", isenum );
            this.Add( "GREATER", isenum );
            this.Add( "NOT_EQUAL", isenum );
            this.Add( "GREATER_EQUAL", isenum );
            // Final entry; the constructor adds nothing after it.
            this.Add( "ALWAYS", isenum );
        }
    }
}
