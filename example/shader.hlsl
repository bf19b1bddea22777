// Diffuse lighting with one directional light
#define LIGHT_COUNT 1

cbuffer Lighting
{
    float3 lightDirection;
};

struct VertexOut
{
    float4 position : SV_POSITION;
    float3 normal : NORMAL;
};

/* Lights the surface
   from one direction. */
float4 main(VertexOut input) : SV_TARGET
{
    VertexOut copy = input;
    string label = "float4 in quotes";
    float d = saturate(dot(normalize(copy.normal), lightDirection));
    return float4(d, d, d, 1);
}
