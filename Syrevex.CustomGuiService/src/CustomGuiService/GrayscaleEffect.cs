using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Effects;

namespace Syrevex.CustomGuiService
{
  public class GrayscaleEffect : ShaderEffect
  {
    /// <summary>
    /// A single shader instance, loaded once from the assembly's resources, is shared by every
    /// GrayscaleEffect.
    /// </summary>
    private static PixelShader _shader = new PixelShader() 
    { 
      UriSource = new Uri("pack://application:,,,/CustomGuiService;component/Effects/GrayscaleEffect.ps") 
    };

    public GrayscaleEffect()
    {
      this.PixelShader = _shader;
      // Update each DependencyProperty that's registered with a shader register.  This
      // is needed to ensure the shader gets sent the proper default value.
      UpdateShaderValue(InputProperty);
    }

    public Brush Input
    {
      get { return (Brush)GetValue(InputProperty); }
      set { SetValue(InputProperty, value); }
    }

    /// <summary>
    /// Sampler register 0, so the rendered element's image reaches the shader's first sampler.
    /// </summary>
    public static readonly DependencyProperty InputProperty =
        RegisterPixelShaderSamplerProperty("Input", typeof(GrayscaleEffect), 0);
  }

}
