// The example's start: builds the scene, then plays one action a line from standard input.
using System;

Scene.Build(args.Length > 0 ? Enum.Parse<GameConfigs2018.GameCategory>(args[0], true) : GameConfigs2018.GameCategory.Arcade);
for (string line; (line = Console.ReadLine()) != null;)
    Scene.Do(line);
