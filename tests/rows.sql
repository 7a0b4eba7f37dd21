INSERT INTO [Photos] ([Id], [Name], [Title], [Genre], [Album], [Tags], [Date], [Type]) VALUES
(1, 'sea-cover.jpg', 'Sea', 'landscape', 'Sea', 'sea', '2020-01-01', 'cover'),
(2, 'rock-cover.jpg', 'Rock', 'story', 'Rock & Roll', 'night', '2020-01-01', 'cover'),
(3, 'wave.jpg', 'Wave', 'landscape', 'Sea', 'sea sunset', '2020-01-02', 'photo'),
(4, 'gull.jpg', 'Gull', 'wildlife', 'Sea', 'birds sea', '2020-01-03', 'photo'),
(5, 'stage.jpg', 'Stage', 'story', 'Rock & Roll', 'night', '2020-01-04', 'photo');
