/*
 * Builds the GLSL word table. Constructing a GLSLDictionary first runs the SLDictionary base
 * constructor, then calls Add once per listed word, pairing each exact string with one
 * SLIntellisenserType category. The table is therefore complete as soon as the object exists, and
 * no later call is needed. Words fall into four categories here: built-in functions under
 * Function, core and C-like words under Keyword, six sampler names under Type, and every gl_ name
 * under Enum. Each word is stored exactly as spelled, mixed case included.
 */
using System;
using Microsoft.VisualStudio.Text.Classification;

namespace Highlighterr
{
    /// <summary>
    /// Declares no members of its own, so everything beyond this word list comes from SLDictionary.
    /// </summary>
    class GLSLDictionary : SLDictionary
    {
        /// <summary>
        /// To support another word, add one more Add line with the category it should carry. A word
        /// deleted from here is simply absent from this table.
        /// </summary>
        public GLSLDictionary()
            : base()
        {
            // === Intellisenser Types ===
            SLIntellisenserType iskw = SLIntellisenserType.Keyword;
            SLIntellisenserType istype = SLIntellisenserType.Type;
            SLIntellisenserType isenum = SLIntellisenserType.Enum;
            SLIntellisenserType isfunc = SLIntellisenserType.Function;
            // ===========================
            this.Add("main", isfunc);
            this.Add("abs", isfunc);
            this.Add("acos", isfunc);
            this.Add("all", isfunc);
            this.Add("any", isfunc);
            this.Add("asin", isfunc);
            this.Add("atan", isfunc);
            this.Add("ceil", isfunc);
            this.Add("clamp", isfunc);
            this.Add("cos", isfunc);
            this.Add("cross", isfunc);
            // dFdx and dFdy keep their capital F, so only that exact spelling is an entry; "dfdx"
            // is a different string.
            this.Add("dFdx", isfunc);
            this.Add("dFdy", isfunc);
            this.Add("degrees", isfunc);
            this.Add("distance", isfunc);
            this.Add("dot", isfunc);
            this.Add("equal", isfunc);
            this.Add("exp", isfunc);
            this.Add("exp2", isfunc);
            this.Add("faceforward", isfunc);
            this.Add("floor", isfunc);
            this.Add("fract", isfunc);
            this.Add("ftransform", isfunc);
            this.Add("fwidth", isfunc);
            // The vector comparison functions are stored in camel case (greaterThan,
            // lessThanEqual, notEqual). "not", "all" and "any" sit in the Function category, not
            // in Keyword.
            this.Add("greaterThan", isfunc);
            this.Add("greaterThanEqual", isfunc);
            this.Add("inversesqrt", isfunc);
            this.Add("length", isfunc);
            this.Add("lessThan", isfunc);
            this.Add("lessThanEqual", isfunc);
            this.Add("log", isfunc);
            this.Add("log2", isfunc);
            this.Add("matrixCompMult", isfunc);
            this.Add("max", isfunc);
            this.Add("min", isfunc);
            this.Add("mix", isfunc);
            this.Add("mod", isfunc);
            // Numbered variants noise1 to noise4 are separate entries. Nothing here matches by
            // prefix, so a bare "noise" is not in this table.
            this.Add("noise1", isfunc);
            this.Add("noise2", isfunc);
            this.Add("noise3", isfunc);
            this.Add("noise4", isfunc);
            this.Add("normalize", isfunc);
            this.Add("not", isfunc);
            this.Add("notEqual", isfunc);
            this.Add("pow", isfunc);
            this.Add("radians", isfunc);
            this.Add("reflect", isfunc);
            this.Add("refract", isfunc);
            // Each sampling function and its Lod, Proj and ProjLod variants is listed one by one,
            // twenty-two entries from shadow1D through textureCubeLod. textureCube has only a Lod
            // variant here.
            this.Add("shadow1D", isfunc);
            this.Add("shadow1DLod", isfunc);
            this.Add("shadow1DProj", isfunc);
            this.Add("shadow1DProjLod", isfunc);
            this.Add("shadow2D", isfunc);
            this.Add("shadow2DLod", isfunc);
            this.Add("shadow2DProj", isfunc);
            this.Add("shadow2DProjLod", isfunc);
            this.Add("sign", isfunc);
            this.Add("sin", isfunc);
            this.Add("smoothstep", isfunc);
            this.Add("sqrt", isfunc);
            this.Add("step", isfunc);
            this.Add("tan", isfunc);
            this.Add("texture1D", isfunc);
            this.Add("texture1DLod", isfunc);
            this.Add("texture1DProj", isfunc);
            this.Add("texture1DProjLod", isfunc);
            this.Add("texture2D", isfunc);
            this.Add("texture2DLod", isfunc);
            this.Add("texture2DProj", isfunc);
            this.Add("texture2DProjLod", isfunc);
            this.Add("texture3D", isfunc);
            this.Add("texture3DLod", isfunc);
            this.Add("texture3DProj", isfunc);
            this.Add("texture3DProjLod", isfunc);
            this.Add("textureCube", isfunc);
            this.Add("textureCubeLod", isfunc);
            // Keyword entries start here. Vector and matrix type names such as vec3, ivec2 and
            // mat4 go under Keyword rather than Type, so vec3 and sampler2D end up in different
            // categories.
            this.Add("attribute", iskw);
            this.Add("bool", iskw);
            this.Add("break", iskw);
            this.Add("bvec2", iskw);
            this.Add("bvec3", iskw);
            this.Add("bvec4", iskw);
            this.Add("const", iskw);
            this.Add("continue", iskw);
            this.Add("discard", iskw);
            this.Add("do", iskw);
            this.Add("else", iskw);
            // true and false are Keyword entries too, not Enum.
            this.Add("false", iskw);
            this.Add("float", iskw);
            this.Add("for", iskw);
            this.Add("if", iskw);
            this.Add("in", iskw);
            this.Add("inout", iskw);
            this.Add("int", iskw);
            this.Add("ivec2", iskw);
            this.Add("ivec3", iskw);
            this.Add("ivec4", iskw);
            this.Add("mat2", iskw);
            this.Add("mat3", iskw);
            this.Add("mat4", iskw);
            this.Add("out", iskw);
            this.Add("return", iskw);
            this.Add("true", iskw);
            this.Add("uniform", iskw);
            this.Add("varying", iskw);
            this.Add("vec2", iskw);
            this.Add("vec3", iskw);
            this.Add("vec4", iskw);
            this.Add("void", iskw);
            this.Add("while", iskw);
            this.Add("struct", iskw);
            // From asm on, further words are stored under the same Keyword category as the core
            // words: C-style words like goto and typedef, extra vector names such as dvec2 and
            // hvec3, and the Rect sampler names. Nothing in this table sets them apart from core
            // words.
            this.Add("asm", iskw);
            this.Add("cast", iskw);
            this.Add("class", iskw);
            this.Add("default", iskw);
            this.Add("double", iskw);
            this.Add("dvec2", iskw);
            this.Add("dvec3", iskw);
            this.Add("dvec4", iskw);
            this.Add("enum", iskw);
            this.Add("extern", iskw);
            this.Add("external", iskw);
            this.Add("fixed", iskw);
            this.Add("fvec2", iskw);
            this.Add("fvec3", iskw);
            this.Add("fvec4", iskw);
            this.Add("goto", iskw);
            this.Add("half", iskw);
            this.Add("hvec2", iskw);
            this.Add("hvec3", iskw);
            this.Add("hvec4", iskw);
            this.Add("inline", iskw);
            this.Add("input", iskw);
            this.Add("interface", iskw);
            this.Add("long", iskw);
            this.Add("namespace", iskw);
            this.Add("noinline", iskw);
            this.Add("output", iskw);
            this.Add("packed", iskw);
            this.Add("public", iskw);
            // The three Rect sampler names are Keyword entries, while the six samplers that follow
            // are Type, so sampler2DRect and sampler2D get different categories.
            this.Add("sampler2DRect", iskw);
            this.Add("sampler3DRect", iskw);
            this.Add("sampler2DRectShadow", iskw);
            this.Add("short", iskw);
            this.Add("sizeof", iskw);
            this.Add("static", iskw);
            this.Add("switch", iskw);
            this.Add("template", iskw);
            this.Add("this", iskw);
            this.Add("typedef", iskw);
            this.Add("union", iskw);
            this.Add("unsigned", iskw);
            this.Add("using", iskw);
            this.Add("volatile", iskw);
            // The precision words highp, lowp and mediump close the keyword group and are also
            // plain Keyword.
            this.Add("highp", iskw);
            this.Add("lowp", iskw);
            this.Add("mediump", iskw);
            // Type is used only for these six sampler names in this table.
            this.Add("sampler1D", istype);
            this.Add("sampler2D", istype);
            this.Add("sampler3D", istype);
            this.Add("samplerCube", istype);
            this.Add("sampler1DShadow", istype);
            this.Add("sampler2DShadow", istype);
            // Every gl_ name from here to the end is filed under Enum. This holds whether it is a
            // limit such as gl_MaxLights, a matrix such as gl_ModelViewMatrix, or a value such as
            // gl_Position, so the category does not tell these kinds apart.
            this.Add("gl_BackLightModelProduct", isenum);
            this.Add("gl_BackLightProduct", isenum);
            this.Add("gl_BackMaterial", isenum);
            this.Add("gl_ClipPlane", isenum);
            this.Add("gl_DepthRange", isenum);
            this.Add("gl_DepthRangeParameters", isenum);
            this.Add("gl_EyePlaneQ", isenum);
            this.Add("gl_EyePlaneR", isenum);
            this.Add("gl_EyePlaneS", isenum);
            this.Add("gl_EyePlaneT", isenum);
            this.Add("gl_Fog", isenum);
            this.Add("gl_FogParameters", isenum);
            this.Add("gl_FrontLightModelProduct", isenum);
            this.Add("gl_FrontLightProduct", isenum);
            this.Add("gl_FrontMaterial", isenum);
            this.Add("gl_LightModel", isenum);
            this.Add("gl_LightModelParameters", isenum);
            this.Add("gl_LightModelProducts", isenum);
            this.Add("gl_LightProducts", isenum);
            this.Add("gl_LightSource", isenum);
            this.Add("gl_LightSourceParameters", isenum);
            this.Add("gl_MaterialParameters", isenum);
            this.Add("gl_MaxClipPlanes", isenum);
            this.Add("gl_MaxCombinedTextureImageUnits", isenum);
            this.Add("gl_MaxDrawBuffers", isenum);
            this.Add("gl_MaxFragmentUniformComponents", isenum);
            this.Add("gl_MaxLights", isenum);
            this.Add("gl_MaxTextureCoords", isenum);
            this.Add("gl_MaxTextureImageUnits", isenum);
            this.Add("gl_MaxTextureUnits", isenum);
            this.Add("gl_MaxVaryingFloats", isenum);
            this.Add("gl_MaxVertexAttribs", isenum);
            this.Add("gl_MaxVertexTextureImageUnits", isenum);
            this.Add("gl_MaxVertexUniformComponents", isenum);
            this.Add("gl_ModelViewMatrix", isenum);
            this.Add("gl_ModelViewMatrixInverse", isenum);
            this.Add("gl_ModelViewMatrixInverseTranspose", isenum);
            this.Add("gl_ModelViewMatrixTranspose", isenum);
            this.Add("gl_ModelViewProjectionMatrix", isenum);
            this.Add("gl_ModelViewProjectionMatrixInverse", isenum);
            this.Add("gl_ModelViewProjectionMatrixInverseTranspose", isenum);
            this.Add("gl_ModelViewProjectionMatrixTranspose", isenum);
            this.Add("gl_NormalMatrix", isenum);
            this.Add("gl_NormalScale", isenum);
            this.Add("gl_ObjectPlaneQ", isenum);
            this.Add("gl_ObjectPlaneR", isenum);
            this.Add("gl_ObjectPlaneS", isenum);
            this.Add("gl_ObjectPlaneT", isenum);
            this.Add("gl_Point", isenum);
            this.Add("gl_PointParameters", isenum);
            this.Add("gl_ProjectionMatrix", isenum);
            this.Add("gl_ProjectionMatrixInverse", isenum);
            this.Add("gl_ProjectionMatrixInverseTranspose", isenum);
            this.Add("gl_ProjectionMatrixTranspose", isenum);
            this.Add("gl_TextureEnvColor", isenum);
            this.Add("gl_TextureMatrix", isenum);
            this.Add("gl_TextureMatrixInverse", isenum);
            this.Add("gl_TextureMatrixInverseTranspose", isenum);
            this.Add("gl_TextureMatrixTranspose", isenum);
            // A second alphabetical run of gl_ names starts at gl_BackColor. It uses the same Enum
            // category as the names above it.
            this.Add("gl_BackColor", isenum);
            this.Add("gl_BackSecondaryColor", isenum);
            this.Add("gl_ClipVertex", isenum);
            this.Add("gl_Color", isenum);
            this.Add("gl_FogCoord", isenum);
            this.Add("gl_FogFragCoord", isenum);
            this.Add("gl_FragColor", isenum);
            this.Add("gl_FragCoord", isenum);
            this.Add("gl_FragData", isenum);
            this.Add("gl_FragDepth", isenum);
            this.Add("gl_FrontColor", isenum);
            this.Add("gl_FrontFacing", isenum);
            this.Add("gl_FrontSecondaryColor", isenum);
            // gl_MultiTexCoord0 through gl_MultiTexCoord7 are eight separate entries; a higher
            // number is not in the table.
            this.Add("gl_MultiTexCoord0", isenum);
            this.Add("gl_MultiTexCoord1", isenum);
            this.Add("gl_MultiTexCoord2", isenum);
            this.Add("gl_MultiTexCoord3", isenum);
            this.Add("gl_MultiTexCoord4", isenum);
            this.Add("gl_MultiTexCoord5", isenum);
            this.Add("gl_MultiTexCoord6", isenum);
            this.Add("gl_MultiTexCoord7", isenum);
            this.Add("gl_Normal", isenum);
            this.Add("gl_PointSize", isenum);
            this.Add("gl_Position", isenum);
            this.Add("gl_SecondaryColor", isenum);
            this.Add("gl_TexCoord", isenum);
            // Last entry. After it the table holds exactly the words above, and this class adds
            // nothing more.
            this.Add("gl_Vertex", isenum);
        }
    }
}
