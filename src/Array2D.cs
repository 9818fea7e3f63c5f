/// <summary>
/// Fixed-size grid stored as [y, x] internally while callers pass x then y; coordinates outside
/// Width or Height throw from the underlying array.
/// </summary>
public class Array2D<T> {
	public Array2D(int width, int height) {
		_data = new T[height, width];

		_width = width;
		_height = height;
	}

	public int Width {
		get { return _width; }
	}

	public int Height {
		get { return _height; }
	}

	public void SetCell(int x, int y, T value) {
		_data[y, x] = value;
	}

	public T GetCell(int x, int y) {
		return _data[y, x];
	}

	private T[,] _data;
	private int _width;
	private int _height;
}
