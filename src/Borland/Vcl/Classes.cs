namespace Borland.Vcl {

using System.Collections;

/// <summary>
/// Delphi's list of objects
/// </summary>
public class TList {
  internal ArrayList FList = new ArrayList();

  public int Add(object Item) {
    return FList.Add(Item);
  }

  public void Delete(int Index) {
    FList.RemoveAt(Index);
  }

  public int Count {
    get {
      return FList.Count;
    }
  }

  public object this[int Index] {
    get {
      return FList[Index];
    }
  }
}

// Declared for the signatures of the reader/writer events; none of their members is used

public class TFiler {
}

public class TReader {
}

public class TWriter {
}

public class TStream {
}

public class TBasicAction {
}
}
