/*
 * Holder classes with public fields and empty constructors, apart from XmlTensor. XmlTensor turns
 * a Tensor's components into strings formatted with Constants.Separators.FormatProvider, laid out
 * in row-major order.
 */
using System;
using System.Windows.Forms;

namespace NORRONEX.Solvitra.heat
{
	public class XmlProject
	{
		#region Public fields

		public string Name;
		public XmlMatrix _xmlMatrix;

		#endregion

		#region Public constructor

		public XmlProject( ) { }

		#endregion
	}
	public class XmlMatrix
	{
		#region variables

		public string Position;

		#endregion

		#region constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_matrix">Matrix</param>
		public XmlMatrix( Matrix _matrix )
		{
			
		}

		#endregion
	}

	public class XmlTensor
	{
		#region variables

		public string[] _component;

		#endregion

		#region constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_tensor">Tensor</param>
		public XmlTensor( Tensor _tensor )
		{
			// Order 1 gives one string per line, and orders 2 and 3 are flattened with the last
			// index varying fastest; an order outside 1–4 throws.
			switch ( _tensor.which_order )
			{
				case 1:
					_component = new String[ _tensor.how_many_lines ];
					for ( int i = 0; i < _tensor.how_many_lines; i++ )
					{
						_component[ i ] = Convert.ToString( _tensor[ i ], Constants.Separators.FormatProvider );
					}
					break;

				case 2:
					_component = new String[ _tensor.how_many_lines * _tensor.how_many_columns ];
					int j = _tensor.how_many_columns;
					for ( int i = 0; i < _tensor.how_many_lines; i++ )
					{
						for ( int _j = 0; _j < _tensor.how_many_columns; _j++ )
						{
							// Index i·columns + _j; e.g. in a 3×3 tensor, entry [1, 2] lands at 5.
							_component[ i * j + _j ] = Convert.ToString( _tensor[ i, _j ], Constants.Separators.FormatProvider );
						}
					}
					break;

				case 3:
					_component = new String[ _tensor.how_many_lines * _tensor.how_many_columns * _tensor.how_many_lines2 ];
					int k = _tensor.how_many_columns;
					int l = _tensor.how_many_lines2;
					for ( int i = 0; i < _tensor.how_many_lines; i++ )
					{
						for ( int _j = 0; _j < _tensor.how_many_columns; _j++ )
						{
							for ( int _k = 0; _k < _tensor.how_many_lines2; _k++ )
							{
								// Index i·columns·lines2 + _j·lines2 + _k; e.g. in a 3×3×3 tensor,
								// entry [1, 2, 0] lands at 9 + 6 = 15.
								_component[ i * k * l + _j * l + _k ] = Convert.ToString( _tensor[ i, _j, _k ], Constants.Separators.FormatProvider );
							}
						}
					}
					break;

				case 4:
					for ( int i = 0; i < _tensor.how_many_lines; i++ )
					{
						for ( int _j = 0; _j < _tensor.how_many_columns; _j++ )
						{
							for ( int _k = 0; _k < _tensor.how_many_lines2; _k++ )
							{
								for ( int _l = 0; _l < _tensor.how_many_columns2; _l++ )
								{

								}
							}
						}
					}
					break;

				default:
					throw new Exception( "Save: MatrixToXml: invalid Tensors order!" );
			}
		}	
		#endregion

		
	}
}
